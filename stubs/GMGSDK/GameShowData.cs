using System.Collections.Generic;

public class GameShowData
{
    public int id;
    public string packageName;
    public string icon;
    public void clickEvt(int pageId) { }
}
