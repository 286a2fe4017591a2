using System;

/// <summary>
/// Holds one hotfix entry as two strings; both stay null until set and no setter checks its input.
/// </summary>
class TagHotFix
{
    private String p_comments;
    private String p_value;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetComments(String Comments)
    {
        p_comments = Comments;
    }

    public String GetComments()
    {
        return p_comments;
    }
}
