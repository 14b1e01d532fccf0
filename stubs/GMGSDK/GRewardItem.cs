using System.Collections.Generic;

public class GRewardItem { }
