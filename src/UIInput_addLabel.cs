using UnityEngine;

/// <summary>
/// The project's input field on the machine page; it is used only through UIInput's members.
/// </summary>
public class UIInput_addLabel : UIInput
{
}
