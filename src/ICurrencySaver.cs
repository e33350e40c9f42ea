/// <summary>
/// Where CurrencyManager keeps its balances, one amount per currency name.
/// </summary>
public interface ICurrencySaver
{
    int GetAmount(string name);
    void SetAmount(string name, int amount);
}
