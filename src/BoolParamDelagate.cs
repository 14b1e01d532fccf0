/// <summary>
/// Callback taking one bool; GameApp.DoCharge passes the purchase result through it.
/// </summary>
public delegate void BoolParamDelagate(bool value);
