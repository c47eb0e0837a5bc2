/*
 * Recolours a UI graphic's vertices with a linear blend from EndColor to StartColor along the Y
 * axis (Vertical) or the X axis (Horizontal). ModifyMesh first scans the vertex stream for the
 * lowest and highest coordinate on that axis. It then rewrites each vertex colour in place through
 * the VertexHelper, using the vertex's normalised position as the blend factor, shifted down by
 * Offset.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    public enum Type
    {
        Vertical,
        Horizontal
    }

    [SerializeField]
    public Type GradientType = Type.Vertical;

    [SerializeField]
    private Color32 StartColor = Color.white;
    [SerializeField]
    private Color32 EndColor = Color.black;

    [Range(-1.5f, 1.5f)]
    [SerializeField]
    public float Offset = 0f;
    public override void ModifyMesh(VertexHelper helper)
    {
        if (!IsActive() || helper.currentVertCount == 0)
            return;

        // The triangle stream repeats shared vertices and is used only to find the bounds; the
        // colours are written to the helper's own vertices by index.
        List<UIVertex> _vertexList = new List<UIVertex>();
        helper.GetUIVertexStream(_vertexList);

        int nCount = _vertexList.Count;

        switch (GradientType)
        {
            case Type.Vertical:
                float _bottomY = _vertexList[0].position.y;
                float _topY = _vertexList[0].position.y;
                float _y = 0f;
                // Index 0 already seeded both bounds, so the scan stops at 1.
                for (int i = nCount - 1; i >= 1; --i)
                {
                    _y = _vertexList[i].position.y;
                    if (_y > _topY)
                    {
                        _topY = _y;
                    }
                    else if (_y < _bottomY)
                    {
                        _bottomY = _y;
                    }
                }

                // The reciprocal is computed once and multiplied in per vertex. Example: bottom
                // -50 and top 50 give 0.01, so a vertex at y = 0 gets a factor of 0.5.
                float uiElementHeight = 1f / (_topY - _bottomY);

                UIVertex _vet = new UIVertex();
                for (int i = 0; i < helper.currentVertCount; ++i)
                {
                    helper.PopulateUIVertex(ref _vet, i);
                    // Color32.Lerp clamps the factor to 0..1, so the bottom edge gets EndColor and
                    // the top gets StartColor. An Offset of 0.2 turns the midpoint factor 0.5 into
                    // 0.3, moving it toward EndColor.
                    _vet.color = Color32.Lerp(EndColor, StartColor, (_vet.position.y - _bottomY) * uiElementHeight - Offset);
                    helper.SetUIVertex(_vet, i);
                }
                break;

            case Type.Horizontal:
                float _bottomX = _vertexList[0].position.x;
                float _topX = _vertexList[0].position.x;
                float _x = 0f;
                for (int i = nCount - 1; i >= 1; --i)
                {
                    _x = _vertexList[i].position.x;
                    if (_x > _topX)
                    {
                        _topX = _x;
                    }
                    else if (_x < _bottomX)
                    {
                        _bottomX = _x;
                    }
                }

                float uiElementWidth = 1f / (_topX - _bottomX);

                UIVertex _vetX = new UIVertex();
                for (int i = 0; i < helper.currentVertCount; ++i)
                {
                    helper.PopulateUIVertex(ref _vetX, i);
                    // The same blend runs along x, with EndColor at the left edge and StartColor
                    // at the right.
                    _vetX.color = Color32.Lerp(EndColor, StartColor, (_vetX.position.x - _bottomX) * uiElementWidth - Offset);
                    helper.SetUIVertex(_vetX, i);
                }
                break;
        }
    }
}
