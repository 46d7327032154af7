/*
 * Declares five named values; by C# default, Exit is 0 and None is 4.
 */
namespace DrataTro
{
    public enum StateOfFormClose
    {
        Exit,
        Cancel,
        Close,
        Hide,
        None
    }
}
