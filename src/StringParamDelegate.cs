/// <summary>
/// Callback with a single string argument, returning nothing.
/// </summary>
public delegate void StringParamDelegate(string value);
