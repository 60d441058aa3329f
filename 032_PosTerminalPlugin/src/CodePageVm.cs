/// <summary>
/// A code page the terminal's text can be decoded with: its number and its name for the list.
/// </summary>
class CodePageVm
{
    public CodePageVm(int code, string name)
    {
        Code = code;
        Name = name;
    }

    public int Code { get; }

    public string Name { get; }
}
