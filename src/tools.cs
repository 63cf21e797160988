// global namespace: callers say `tools.` and `using static tools;`
public static class tools
{
    // register text to its number ("D100" -> 100, "WX16" -> 16); 0 when it holds no number
    public static int st_to_in_with_ex(string input_string)
    {
        int number = 0;
        if (input_string == null)
        {
            return number;
        }
        int start = 0;
        while (start < input_string.Length && !char.IsDigit(input_string[start]))
        {
            start++;
        }
        int.TryParse(input_string.Substring(start), out number);
        return number;
    }
}
