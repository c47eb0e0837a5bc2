/*
 * One argument for a translated term: a type tag plus its value kept as text, with nested
 * arguments for when the value is itself a term.
 */
using System;

[SLua.CustomLuaClass]
[Serializable]
public class TermArgument
{
    public eTermArgumentType Type;
    public string Value = string.Empty;
    /// <summary>
    /// Nested arguments are left out of serialization, so only the top level is kept.
    /// </summary>
    [NonSerialized]
    public TermArgument[] Arguments;

    public TermArgument(eTermArgumentType t, string v)
    {
        Type = t;
        Value = v;
    }

    public static TermArgument String(string v)
    {
        return new TermArgument(eTermArgumentType.STRING, v);
    }

    public static TermArgument Term(string v)
    {
        return new TermArgument(eTermArgumentType.TERM, v);
    }

    public static TermArgument Int(long v)
    {
        // The value is stored as text. TermTranslator parses INT values as int, so a long outside
        // the int range reaches string.Format as its text.
        return new TermArgument(eTermArgumentType.INT, v.ToString());
    }

    public static TermArgument Double(double v)
    {
        return new TermArgument(eTermArgumentType.DOUBLE, v.ToString());
    }

    public void SetArguments(params TermArgument[] arguments)
    {
        Arguments = arguments;
    }
}
