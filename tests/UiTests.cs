/*
 * Tests the UI helpers (term translation, vertex gradients and snapping scroll lists), a small
 * tuple type, and a list-view event exposed to Lua. Many tests build their setup as a Lua table
 * through LuaTable, call its functions, and read the results back as CLR objects, so each Lua
 * binding is tested along with its component. Frames are advanced with Engine.Frame or
 * FramesUntil, because the text refresh and the snap movement happen during frame updates.
 * TermTranslator.GetTerm and GetTermIndex are static and shared, so each test that uses them sets
 * them first. Scroller builds the same ScrollRectSnap setup for the three snap tests.
 */
using System.Collections.Generic;
using System.Linq;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;
using static eTermArgumentType;

public class UiTests : JobTest
{
    /// <summary>Job 12: the Text waits until Lua installs GetTerm, then a frame shows the term with
    /// STRING / TERM / INT / DOUBLE arguments; a TABLE_ key goes through Lua's GetTermIndex.</summary>
    [Fact]
    public void Job12_TermTranslatorShowsTermOnceLuaInstallsLookup()
    {
        // Both lookups are cleared so that the Text has nothing to resolve until the Lua install
        // function assigns them.
        TermTranslator.GetTerm = null;
        TermTranslator.GetTermIndex = null;
        var go = new GameObject("label");
        var tt = go.AddComponent<TermTranslator>();
        var text = go.GetComponent<Text>();
        // The nested TERM argument carries its own Int argument, so GREET's {1} becomes 'item {0}'
        // filled with 7. TABLE_ITEM takes the INDEX argument for row r1, INT 1 to pick 'Elixir'
        // from {'Potion','Elixir'}, and INT 3 as the count.
        var lua = LuaTable(@"return {
            setup = function(tt)
                tt.Key = 'GREET'
                local item = TermArgument.Term('ITEM')
                item:SetArguments(TermArgument.Int(7))
                tt:SetArguments(TermArgument.String('Ann'), item, TermArgument(eTermArgumentType.INT, '30'), TermArgument.Double(1.5))
            end,
            install = function()
                local terms = {GREET = '{0} found {1},<br />{2} pts x{3}', ITEM = 'item {0}'}
                TermTranslator.GetTerm = function(k) return terms[k] end
                TermTranslator.GetTermIndex = function(k, row) if row == 'r1' then return {'Potion', 'Elixir'} end end
            end,
            table = function(tt)
                tt:SetTerm('TABLE_ITEM')
                tt:SetArguments(TermArgument(eTermArgumentType.INDEX, 'r1'), TermArgument.Int(1), TermArgument.Int(3))
            end}");
        ((LuaFunction)lua["setup"]).call(tt);
        Engine.Frame();
        Engine.Frame();
        // Two frames pass with no lookup installed, and the text is still unset.
        Assert.Null(text.text);
        ((LuaFunction)lua["install"]).call();
        Engine.Frame();
        // One frame after install is enough: {0}=Ann, {1}=item 7, {2}=30 from a raw INT string,
        // {3}=1.5, and '<br />' becomes a newline.
        Assert.Equal("Ann found item 7,\n30 pts x1.5", text.text);
        ((LuaFunction)lua["table"]).call(tt);
        // No frame runs after the table call, so SetTerm and SetArguments are expected to update
        // the text during the call.
        Assert.Equal("Elixir x 3", text.text);
    }

    static TermArgument A(eTermArgumentType t, string v) => new TermArgument(t, v);

    /// <summary>ConvertTerm: TABLE_ keys need INDEX + INT (optional INT count " x N"), else empty;
    /// an unparsable INT / DOUBLE keeps its place as text; only "&lt;br /&gt;" breaks lines.</summary>
    [Fact]
    public void ConvertTermRules()
    {
        // Only key "T" resolves. Its "<br/>" has no space and so stays literal text, while "<br
        // />" becomes a newline.
        TermTranslator.GetTerm = k => k == "T" ? "{0}-{1}<br/><br />" : null;
        // Row "r" holds a first entry that contains a break and an empty second entry; any other
        // row gives null.
        TermTranslator.GetTermIndex = (k, row) => row == "r" ? new[] { "A<br />B", "" } : null;
        var tt = new GameObject("t").AddComponent<TermTranslator>();
        string C(string key, params TermArgument[] a) => tt.ConvertTerm(key, a);
        var row = A(INDEX, "r");

        // INT 0 selects entry 0 of row r, "A<br />B", which gives "A\nB".
        Assert.Equal("A\nB", C("TABLE_X", row, A(INT, "0")));
        // A third INT argument appends " x " and the count.
        Assert.Equal("A\nB x 2", C("TABLE_X", row, A(INT, "0"), A(INT, "2")));
        // A third argument that is not INT adds no count.
        Assert.Equal("A\nB", C("TABLE_X", row, A(INT, "0"), A(STRING, "2")));
        // Entry 1 of row r is the empty string, so the result is empty.
        Assert.Equal("", C("TABLE_X", row, A(INT, "1")));
        // Row q has no table, so the lookup returns null and the result is empty.
        Assert.Equal("", C("TABLE_X", A(INDEX, "q"), A(INT, "0")));
        // The row argument must have type INDEX.
        Assert.Equal("", C("TABLE_X", A(STRING, "r"), A(INT, "0")));
        Assert.Equal("", C("TABLE_X", row, A(STRING, "0")));
        // The index must be INT and must parse as a number.
        Assert.Equal("", C("TABLE_X", row, A(INT, "zero")));
        Assert.Equal("", C("TABLE_X", row));
        // A null argument array also gives an empty string.
        Assert.Equal("", C("TABLE_X", null));

        // The unparsable INT "x" and DOUBLE "y" stay as their text; the STRING argument has no
        // placeholder and does not appear.
        Assert.Equal("x-y<br/>\n", C("T", A(INT, "x"), A(DOUBLE, "y"), A(STRING, "a")));
        // An unknown key or an empty key gives an empty string, not null.
        Assert.Equal("", C("missing"));
        Assert.Equal("", C(""));
    }

    /// <summary>Job 27: Gradient colours a quad's vertices (white at top/right, black at bottom/left)
    /// shifted by Offset; an inactive object leaves the mesh alone.</summary>
    [Theory]
    [InlineData(Gradient.Type.Vertical, 0f, true, new byte[] { 0, 255, 255, 0 })]
    [InlineData(Gradient.Type.Horizontal, 0f, true, new byte[] { 0, 0, 255, 255 })]
    [InlineData(Gradient.Type.Vertical, 0.5f, true, new byte[] { 0, 128, 128, 0 })]
    [InlineData(Gradient.Type.Vertical, 0f, false, new byte[] { 0, 0, 0, 0 })]
    public void Job27_GradientModifyMesh(Gradient.Type type, float offset, bool active, byte[] reds)
    {
        var g = new GameObject("g").AddComponent<Gradient>();
        g.GradientType = type;
        g.Offset = offset;
        // An inactive object must leave the vertex colours at the UIVertex default, whose red is
        // 0.
        g.gameObject.SetActive(active);
        var vh = new VertexHelper();
        // A 20 by 10 quad: vertices 1 and 2 are on the top edge, 2 and 3 on the right edge.
        foreach (var (x, y) in new[] { (0, 0), (0, 10), (20, 10), (20, 0) })
            vh.AddVert(new UIVertex { position = new Vector3(x, y, 0) });
        vh.AddTriangle(0, 1, 2);
        vh.AddTriangle(2, 3, 0);
        g.ModifyMesh(vh);
        var v = new UIVertex();
        // Red is read per vertex. With Offset 0.5 the top edge reaches only 128, not 255.
        Assert.Equal(reds, Enumerable.Range(0, 4).Select(i => { vh.PopulateUIVertex(ref v, i); return v.color.r; }).ToArray());
    }

    // A ScrollRectSnap whose content holds items 100 wide at x = 0, 100, 200...; the viewport is centred at 0.
    static (ScrollRectSnap, RectTransform, List<ScrollRectSnapEndEventStruct>) Scroller(int items = 4)
    {
        // Item i sits at world x = 100·i. When item i is centred in the viewport at 0, the content
        // sits at x = -100·i.
        var snap = new GameObject("snap").AddComponent<ScrollRectSnap>();
        ((RectTransform)snap.transform).sizeDelta = new Vector2(100, 100);
        var rect = snap.GetComponent<ScrollRect>();
        rect.viewport = (RectTransform)new GameObject("viewport").transform;
        rect.viewport.sizeDelta = new Vector2(100, 100);
        rect.content = (RectTransform)new GameObject("content").transform;
        for (int i = 0; i < items; i++)
        {
            var item = (RectTransform)new GameObject("item" + i).transform;
            item.SetParent(rect.content);
            item.position = new Vector3(100 * i, 0, 0);
            item.sizeDelta = new Vector2(100, 100);
        }
        var ends = new List<ScrollRectSnapEndEventStruct>();
        // Events are collected on the C# side as well, so tests can count them next to any Lua
        // listener.
        snap.OnSnapEnd.AddListener(ends.Add);
        // One frame runs before any test acts on the snap component.
        Engine.Frame();
        return (snap, rect.content, ends);
    }

    /// <summary>Job 28: SnapTo / SnapNext / SnapPrev from Lua move the content over frames and raise OnSnapEnd,
    /// whose fields the Lua listener reads; after a jump of two items SnapNext goes on from where it ended.</summary>
    [Fact]
    public void Job28_ScrollRectSnapFromLua()
    {
        var (snap, content, ends) = Scroller();
        // The listener formats each end event as 'prev>current name'. The last function returns
        // the stored string and clears it, so each Step waits for a fresh event.
        var lua = LuaTable(@"local s, last return {
            init = function(snap) s = snap s.Speed = 30 s.OnSnapEnd:AddListener(function(e) last = e.prevIndex .. '>' .. e.currentIndex .. ' ' .. e.currentObject.name end) end,
            last = function() local e = last last = nil return e end,
            to = function(i) s:SnapTo(i) end, next = function() s:SnapNext() end, prev = function() s:SnapPrev() end}");
        ((LuaFunction)lua["init"]).call(snap);
        object Step(string f, params object[] a)
        {
            ((LuaFunction)lua[f]).call(a);
            object e = null;
            FramesUntil(() => (e = ((LuaFunction)lua["last"]).call()) != null);
            return e;
        }
        // SnapTo(2) from item 0 moves the content to -200, which centres item2.
        Assert.Equal("0>2 item2", Step("to", 2));
        Assert.Equal(-200, content.position.x, 3);
        Assert.Equal("2>3 item3", Step("next"));
        Assert.Equal(-300, content.position.x, 3);
        Assert.Equal("3>2 item2", Step("prev"));
        Assert.Equal(-200, content.position.x, 3);
        // The C# list has also received all three events raised by the Lua-driven snaps.
        Assert.Equal(3, ends.Count);
    }

    /// <summary>Job 28 drag end: snaps to the nearest item, one item further on an accelerating throw,
    /// never more than one step from where the drag began (GetNearestGameObject's clamp).</summary>
    [Theory]
    [InlineData(-60f, -5f, -5f, -100f)]
    [InlineData(-10f, -5f, -15f, -100f)]
    [InlineData(-300f, 0f, 0f, -100f)]
    public void ScrollRectSnapEndDragSnapsToNearestWithinOneStep(float dragTo, float d1, float d2, float snapped)
    {
        // Row 1: content at -60 puts item1 at 40, nearer than item0 at -60, so it snaps to -100.
        // Row 2: -10 is nearest item0, but deltas -5 then -15 accelerate, so it moves one item
        // further. Row 3: -300 is nearest item3, but the clamp limits it to one step from item0.
        var (snap, content, ends) = Scroller();
        snap.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData());
        content.position = new Vector3(dragTo, 0, 0);
        snap.OnDrag(new UnityEngine.EventSystems.PointerEventData { delta = new Vector2(d1, 0) });
        snap.OnDrag(new UnityEngine.EventSystems.PointerEventData { delta = new Vector2(d2, 0) });
        snap.OnEndDrag(new UnityEngine.EventSystems.PointerEventData());
        FramesUntil(() => ends.Count > 0);
        Assert.Equal(snapped, content.position.x, 3);
    }

    /// <summary>SnapPrev at the first item and SnapNext at the last do nothing.</summary>
    [Fact]
    public void ScrollRectSnapStopsAtTheEnds()
    {
        var (snap, content, ends) = Scroller(3);
        // At item 0, SnapPrev produces no movement and no event.
        snap.SnapPrev();
        Engine.Frame();
        for (int i = 1; i <= 2; i++)
        {
            snap.SnapNext();
            FramesUntil(() => ends.Count == i);
        }
        Assert.Equal(-200, content.position.x, 3);
        // At the last item (index 2), SnapNext leaves the content at -200.
        snap.SnapNext();
        Engine.Frame();
        Assert.Equal(-200, content.position.x, 3);
        // Only the two real moves raised events, so the calls at either end raised none.
        Assert.Equal(new[] { 1, 2 }, ends.Select(e => e.currentIndex));
    }

    /// <summary>Eppy.Tuple: value equality on both items, null items and null tuples, hash with null as 0.</summary>
    [Fact]
    public void EppyTupleEqualityAndHash()
    {
        var a = new Eppy.Tuple<int, string>(1, "a");
        // A separate string instance, so the equality checked below is by value, not by reference.
        var a2 = new Eppy.Tuple<int, string>(1, new string('a', 1));
        var n = new Eppy.Tuple<int, string>(1, null);
        Eppy.Tuple<int, string> none = null;
        Assert.True(a == a2 && a.Equals((object)a2) && a.GetHashCode() == a2.GetHashCode());
        Assert.True(n == new Eppy.Tuple<int, string>(1, null));
        Assert.False(n == a || a == n || a == new Eppy.Tuple<int, string>(2, "a"));
        // Comparing against a null tuple with == or != must not throw.
        Assert.True(none == null && a != none && none != a);
        Assert.False(a.Equals(null) || a.Equals((object)"a"));
        // Hash trace: 17·23 + 1 (the hash of int 1) = 392, then 392·23 + 0 for the null string =
        // 9016.
        Assert.Equal((17 * 23 + 1) * 23, n.GetHashCode());

        var q = new Eppy.Tuple<int, int, int, string>(1, 2, 3, null);
        Assert.True(q.Equals(new Eppy.Tuple<int, int, int, string>(1, 2, 3, null)));
        // The tuples differ only in a null versus a non-null last item. A tuple of a different
        // type is also unequal.
        Assert.False(q.Equals(new Eppy.Tuple<int, int, int, string>(1, 2, 3, "x")) || q.Equals((object)a));
    }

    /// <summary>Job 30: a ListViewEvent listened to from Lua (AddListener / Invoke / RemoveListener, raised from
    /// both sides) and the enum tables Gender, Kochava.EventType, eTermArgumentType.</summary>
    [Fact]
    public void Job30_ListViewEventAndEnumsFromLua()
    {
        // The listener is added and first invoked from Lua, and its removal also happens in Lua.
        var r = LuaTable(@"
            local e, log = ListViewEvent(), {}
            local f = function(i, s) log[#log + 1] = i .. s end
            e:AddListener(f)
            e:Invoke(1, 'a')
            return {e = e, remove = function() e:RemoveListener(f) end, log = function() return table.concat(log, ',') end,
                gender = Gender.FEMALE, kochava = Kochava.EventType.Purchase, index = eTermArgumentType.INDEX,
                arg = TermArgument(eTermArgumentType.DOUBLE, '1').Type}");
        var e = (ListViewEvent)r["e"];
        e.Invoke(2, "b");
        ((LuaFunction)r["remove"]).call();
        // This call comes after RemoveListener, so it must not reach the log, which ends at
        // "1a,2b".
        e.Invoke(3, "c");
        Assert.Equal("1a,2b", ((LuaFunction)r["log"]).call());
        // Enum values cross from Lua as numbers and arrive as long.
        Assert.Equal(2L, r["gender"]);
        Assert.Equal((long)Kochava.EventType.Purchase, r["kochava"]);
        Assert.Equal((long)INDEX, r["index"]);
        Assert.Equal((long)DOUBLE, r["arg"]);
    }
}
