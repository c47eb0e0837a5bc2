/*
 * Snaps a scroll view's content so that one child's center lines up with the viewport center. The
 * drag handlers note the item nearest the center when a drag starts, plus the last drag delta and
 * its change. On release they pick a target child no more than one step from that item and store
 * the world-space gap in remainDist. Update then moves the content by at most Speed per frame
 * until the gap is zero, and raises OnSnapEnd with the previous and new items. SnapTo, SnapNext
 * and SnapPrev set a target the same way from code.
 */
namespace UnityEngine.UI.Extensions
{
	using System;
	using UnityEngine;
	using UnityEngine.EventSystems;
    using UnityEngine.Events;

    /// <summary>
    /// Payload of OnSnapEnd: the item the snap started from and the item it ended on, as child
    /// indices and objects.
    /// </summary>
    [Serializable]
    public class ScrollRectSnapEndEventStruct
    {
        public int prevIndex;
        public GameObject prevObject;

        public int currentIndex;
        public GameObject currentObject;
    }

    //Create Custom ScrollSnap Event 
    [Serializable]
    public class ScrollRectSnapEndHandler : UnityEvent<ScrollRectSnapEndEventStruct> { }

    [AddComponentMenu("UI/Extensions/ScrollRect Snap")]
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollRectSnap : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler

    {
        ScrollRect scrollRect;
        /// <summary>
        /// Cached in Start and refreshed at each drag start; the nearest-child search scans only
        /// this many children.
        /// </summary>
        int childCount;
        Transform contentTransform;
        RectTransform contentRectTransform;
        RectTransform viewportTransform;

        int prevIndex; GameObject prevGameObject;//UI
        int currentIndex; GameObject currentGameObject;//UI

        /// <summary>
        /// World-space offset from the viewport center to the target child's center that is still
        /// to be covered. A nonzero value means a snap is in progress.
        /// </summary>
        Vector3 remainDist;

        Vector2 prevDelta;
        Vector2 acceleration;

        [Tooltip("한 프레임에 얼마나 움직일 것인가?")]
        public float Speed = 60;

        // Event인 ScrollRectSnapEnd
        public ScrollRectSnapEndHandler OnSnapEnd = new ScrollRectSnapEndHandler();

        void Start()
        {
            scrollRect = GetComponent<ScrollRect>();
            contentTransform = scrollRect.content.transform;
            contentRectTransform = scrollRect.content.GetComponent<RectTransform>();
            viewportTransform = scrollRect.viewport.GetComponent<RectTransform>();
            childCount = contentTransform.childCount;
        }

        void Update()
        {
            if (remainDist.magnitude > 0)
            {
                // Distance * Speed(60) 값과 RemainDist 비교
                // DistComp가 Remain이 크면, RemainDist.Normalize()가 Return -> Return : 남은 거리가 크면 remainDist.Normalize() 반환 ~ Remain이 작으면, DistComp 가 반환되며, 남은 거리가 짧으면 remainDist 반환
                Vector3 moveVector = (remainDist.normalized * Speed).magnitude < remainDist.magnitude ?
                    -remainDist.normalized * Speed : -remainDist;
                contentTransform.position += moveVector;
                remainDist += moveVector;

                // The last step equals -remainDist exactly, so the gap lands on zero and this
                // branch runs. With remainDist (150,0,0) and Speed 60, the content moves 60, 60
                // and then 30 units.
                if (remainDist.magnitude <= 0)
                {
                    ScrollRectSnapEndEventStruct result = new ScrollRectSnapEndEventStruct();

                    result.prevIndex = prevIndex;
                    result.prevObject = prevGameObject;

                    result.currentIndex = currentIndex;
                    result.currentObject = currentGameObject;

                    // The item snapped to is where the next snap or drag starts from.
                    prevIndex = currentIndex;
                    prevGameObject = currentGameObject;

                    // OnSnapEnd Event 호출
                    OnSnapEnd.Invoke(result);
                }
            }
        }

        public void SnapTo(int index)
        {
            Eppy.Tuple<int, GameObject> pair = GetNearestGameObject(GetCenterPosition(viewportTransform));

            // When the requested child is already the nearest one, nothing moves and no OnSnapEnd
            // is raised.
            if (index == pair.Item1)
            {
                return;
            }

            prevIndex = pair.Item1;
            prevGameObject = pair.Item2;

            currentIndex = index;
            // The target is fetched by index directly rather than through the clamped search, so
            // SnapTo can move more than one item.
            currentGameObject = contentRectTransform.GetChild(index).gameObject;
            remainDist = GetCenterPosition(currentGameObject.GetComponent<RectTransform>()) - GetCenterPosition(viewportTransform);
        }

        public void SnapNext()
        {
            Eppy.Tuple<int, GameObject> pair = GetNearestGameObject(GetCenterPosition(viewportTransform));

            if (pair.Item1 == contentTransform.childCount - 1)
            {
                return;
            }

            // SnapNext and SnapPrev both step from the child nearest the viewport center, not from
            // currentIndex.
            SnapTo(pair.Item1 + 1);
        }

        public void SnapPrev()
        {
            Eppy.Tuple<int, GameObject> pair = GetNearestGameObject(GetCenterPosition(viewportTransform));

            if (pair.Item1 == 0)
            {
                return;
            }

            SnapTo(pair.Item1 - 1);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            childCount = scrollRect.content.transform.childCount;

            Eppy.Tuple<int, GameObject> pair = GetNearestGameObject(GetCenterPosition(viewportTransform));

            // Nearest Index
            prevIndex = pair.Item1;

            // Nearest Game Object <- 가장 가까운 요소의 오브젝트 (SnapTo 호출 시 prevGameObject 정보 갱신 예정)
            prevGameObject = pair.Item2;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // (i+1) - i (가속도 구하기)
            acceleration = eventData.delta - prevDelta;
            // The stored delta is the base for the next change and also the throw direction that
            // OnEndDrag reads.
            prevDelta = eventData.delta;
        }

        //mouse is up
        public void OnEndDrag(PointerEventData eventData)
        {
            // UI 영역 값
            Vector2 viewportCenter = GetCenterPosition(viewportTransform);

            // A drag that ends while still speeding up counts as a throw. The probe point is moved
            // one width of this object against the drag, so the search favors the neighbor on that
            // side.
            if (prevDelta.x > 0 && acceleration.x > 0)
            {
                //아이템이 오른쪽으로 drag & throw
                //오른쪽 경계 까지만 이동
                viewportCenter.x -= GetComponent<RectTransform>().sizeDelta.x;
            }
            else if (prevDelta.x < 0 && acceleration.x < 0)
            {
                //아이템이 왼쪽으로 drag & throw
                //(ex화살표 오른쪽 방향으로 아이템 이동) 왼쪽 경계 까지만 이동
                viewportCenter.x += GetComponent<RectTransform>().sizeDelta.x;
            }

            Eppy.Tuple<int, GameObject> pair = GetNearestGameObject(viewportCenter);

            //currentIndex & currentGameObjedt 정보 갱신 
            currentIndex = pair.Item1;
            currentGameObject = pair.Item2;

            //RectTransform -> Vector2 
            Vector2 currentGameObjectCenter = GetCenterPosition(currentGameObject.GetComponent<RectTransform>());
            // The gap is measured from the real viewport center, not from the shifted probe point.
            remainDist = currentGameObjectCenter - GetCenterPosition(viewportTransform);
            // Clearing the delta keeps the first OnDrag of the next drag from computing a change
            // against this drag's last movement.
            prevDelta = Vector2.zero;
        }
        //위치정보가 포함된 Index를 반환한다.
        Eppy.Tuple<int, GameObject> GetNearestGameObject(Vector2 centerPos)
        {
            Transform child = null;

            float minDist = float.MaxValue;
            int nodeidx = -1;

            for (int i = 0; i < childCount; i++)
            {
                //childItem
                child = contentTransform.GetChild(i);
                Vector2 childCenter = GetCenterPosition(child.GetComponent<RectTransform>());
                //w(x,y,z) dist  <- current 중앙 값 위치, childCenter<-아이템객체의 중앙 값 위치
                float dist = Vector3.Distance(centerPos, childCenter);
                if (dist < minDist)
                {
                    minDist = dist;
                    nodeidx = i;
                }
            }

            // Keeps the result within one of prevIndex and inside 0..childCount-1. With prevIndex
            // 3 and nearest 1 it gives 2; with prevIndex 3 and nearest 6 it gives 4.
            nodeidx = Math.Max(0, Math.Min(childCount - 1, Math.Max(Math.Min(nodeidx, prevIndex + 1), prevIndex - 1)));//다음 가장 가까운 element의 인덱스 특정값 반환

            return new Eppy.Tuple<int, GameObject>(nodeidx, contentTransform.GetChild(nodeidx).gameObject);
        }

        /// <summary>
        /// Converts the rect's local center to world space, so every distance in this class is
        /// compared in world units.
        /// </summary>
        Vector2 GetCenterPosition(RectTransform transform)
        {
            // point를 변환하여 TransformPoint에 반환 (transform.rect.center = 중앙값 <?>)
            return transform.TransformPoint(transform.rect.center);
        }
    }
}
