// Stand-in for the publisher SDK's PushType: the kind of ad that was shown.
public enum PushType { Video, Interstitial }
