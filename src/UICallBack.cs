/// <summary>
/// Callback taking a text and a needAction flag, returning nothing.
/// </summary>
public delegate void UICallBack(string text, bool needAction);
