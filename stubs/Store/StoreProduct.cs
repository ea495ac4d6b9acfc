// Stand-in for a product of the in-app store (billing).
public class StoreProduct
{
    public bool IsBought()
    {
        throw new System.NotImplementedException();
    }
}
