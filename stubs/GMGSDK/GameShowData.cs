// Stand-in for the publisher SDK's GameShowData: one promoted game.
public class GameShowData
{
    public int id;
    public string packageName;
    public string icon;

    public void clickEvt(int pageId) { }
}
