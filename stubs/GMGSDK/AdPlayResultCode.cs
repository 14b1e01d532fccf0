using System.Collections.Generic;

public enum AdPlayResultCode { }
