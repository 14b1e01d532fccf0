// Stand-in for the publisher SDK's GRewardItem: a server reward handed to SDKCallback.OnGotServerData.
public class GRewardItem { }
