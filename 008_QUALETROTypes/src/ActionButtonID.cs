/*
 * Numbers action buttons from 2 upward, keeping 0 for Invalid and 1 for None.
 */
namespace QUALETRO.Types;
public enum ActionButtonID
{
    Invalid = 0,
    None = 1,
    Button1 = 2,
    Button2 = 3,
    Button3 = 4,
    Button4 = 5,
}
