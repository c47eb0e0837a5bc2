/*
 * Fills a UI Text with a localized string. The static GetTerm and GetTermIndex delegates are
 * assigned from outside, are shared by all instances, and supply term text and table rows. Awake
 * translates at once or waits in a coroutine until GetTerm is set, and SetTerm and SetArguments
 * retranslate once it is. ConvertTerm resolves TABLE_ keys through GetTermIndex and other keys
 * through GetTerm, then formats the arguments in, converting nested TERM arguments recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
[SLua.CustomLuaClass]
public class TermTranslator : MonoBehaviour
{
    public string Key = string.Empty;
    public TermArgument[] Arguments;

    private Text textComponent;
    private bool m_translated = false;

    private static Func<string, string> g_funcGetTerm = null;
    public static Func<string, string> GetTerm
    {
        get { return g_funcGetTerm; }
        set { g_funcGetTerm = value; }
    }

    private static Func<string, string, string[]> g_funcGetTermIndex;
    public static Func<string, string, string[]> GetTermIndex
    {
        get { return g_funcGetTermIndex;  }
        set { g_funcGetTermIndex = value; }
    }

	[ExecuteInEditMode]
    void Awake()
    {
        textComponent = gameObject.GetComponent<Text>();

        if (TermTranslator.GetTerm == null)
        {
            StartCoroutine(Wait());
        }
        else
        {
            UpdateTerm();
        }
    }

    IEnumerator Wait()
    {
        // Checks every frame until a lookup delegate is assigned, then translates once.
        yield return new WaitUntil(() => TermTranslator.GetTerm != null);
        UpdateTerm();
    }

    public void SetTerm(string term)
    {
        Key = term;

        if (TermTranslator.GetTerm != null)
        {
            UpdateTerm();
        }
    }

    public void SetArguments(params TermArgument[] arguments)
    {
        // Copying the params array means later changes to the caller's array do not alter the
        // stored arguments.
        Arguments = new List<TermArgument>(arguments).ToArray();

        if (TermTranslator.GetTerm != null)
        {
            UpdateTerm();
        }
    }

    public void UpdateTerm()
    {
        // Calls made before Awake has found the Text component do nothing; Awake then translates
        // with whatever Key and Arguments are stored.
        if (textComponent == null)
        {
            return;
        }

        textComponent.text = ConvertTerm(Key, Arguments);
    }

    public string ConvertTerm(string term, TermArgument[] args)
    {
        if (string.IsNullOrEmpty(term))
        {
            return string.Empty;
        }

        // Table keys need an INDEX argument naming the row set and an INT argument choosing the
        // entry. An optional third INT is appended as a count, so the arguments INDEX, INT 2, INT
        // 3 give entry 2 followed by " x 3".
        if (term.StartsWith("TABLE_"))
        {
            if (args == null || args.Length < 2 || args[0].Type != eTermArgumentType.INDEX || args[1].Type != eTermArgumentType.INT)
            {
                return string.Empty;
            }

            int i = 0;
            if (!int.TryParse(args[1].Value, out i))
            {
                return string.Empty;
            }

            string[] data = TermTranslator.GetTermIndex(term, args[0].Value);
            if (data == null || string.IsNullOrEmpty(data[i]))
            {
                return string.Empty;
            }

            return ConvertBR(data[i]) + ((args.Length > 2 && args[2].Type == eTermArgumentType.INT) ? " x " + args[2].Value : string.Empty);
        }

        // A key the lookup does not know returns null, and the label becomes empty.
        string term_text = TermTranslator.GetTerm(term);
        if (term_text == null)
        {
            return string.Empty;
        }

        term_text = ConvertBR(term_text);

        // Without arguments the text is returned unformatted, so any literal braces in it are left
        // alone.
        if (args != null && args.Length > 0)
        {
            List<object> argsObj = new List<object>();

            // An argument that fails to parse is passed as its text, so every argument keeps its {n}
            // position.
            foreach (var a in args)
            {
                switch (a.Type)
                {
                    case eTermArgumentType.STRING:
                        argsObj.Add(a.Value);
                        break;
                    case eTermArgumentType.TERM:
                        // A nested term is converted with its own arguments before it fills this
                        // placeholder.
                        argsObj.Add(ConvertTerm(a.Value, a.Arguments));
                        break;
                    case eTermArgumentType.INT:
                        int intValue = 0;
                        if (int.TryParse(a.Value, out intValue))
                        {
                            argsObj.Add(intValue);
                        }
                        else
                        {
                            argsObj.Add(a.Value);
                        }
                        break;
                    case eTermArgumentType.DOUBLE:
                        double doubleValue = 0;
                        if (double.TryParse(a.Value, out doubleValue))
                        {
                            argsObj.Add(doubleValue);
                        }
                        else
                        {
                            argsObj.Add(a.Value);
                        }
                        break;
                    default:
                        argsObj.Add(a.Value);
                        break;
                }
            }

            return string.Format(term_text, argsObj.ToArray());
        }

        return term_text;
    }

    private string ConvertBR(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return string.Empty;
        }

        // Only the exact "<br />" form becomes a line break.
        return input.Replace("<br />", "\n");
    }
}
