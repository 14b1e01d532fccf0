// Stand-in for the publisher SDK's AdPlayResultCode.
public enum AdPlayResultCode { Success, Failed, NotReady }
