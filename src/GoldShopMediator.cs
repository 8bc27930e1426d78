/// <summary>
/// Keeps its GoldShopView and does nothing else; no events are hooked.
/// </summary>
public class GoldShopMediator
{
    public GoldShopView view;

    public GoldShopMediator(GoldShopView view)
    {
        this.view = view;
    }
}
