using System.Collections.Generic;

public enum PushType { }
