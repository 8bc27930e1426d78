/// <summary>
/// Plain data for one role: price, needed score, resource names and unlock flag.
/// </summary>
public class PlayerModelVo
{
    public int id;
    public string roleName;
    public int price;
    public string modelResourceName;
    public string jumpSound;
    public string doubleJumpSound;
    public string hitSound;
    public int needScore;
    public bool isUnlock = false;
}
