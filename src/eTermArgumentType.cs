/// <summary>
/// Lua sees these as integers 0 to 4, in declared order.
/// </summary>
public enum eTermArgumentType
{
    STRING,
    TERM,
    INT,
    DOUBLE,
    INDEX
}
