// Stand-in for Unity's WWW: there is no network, so a download is done at once with an error and no data.
namespace UnityEngine;

public class WWW
{
    public WWW(string url) { }

    public bool isDone => true;
    public string error => "no network in the stand-in";
    public Texture2D texture => null;
}
