/*
 * Prices colours and effects from the database and settles the price gap when one replaces another
 * on an item. CalculateDifference subtracts the new cost from the old one.
 * BuyAndHandleRefundIfNeeded turns a negative gap into a purchase through the BuyHandler and a
 * positive gap into a currency refund. The database is fetched once, in the static constructor,
 * and shared by every call.
 */
using System;
using System.Collections.Generic;
using Fireworks.Api;
using UnityEngine;

public class CostUtility
{
    private static Database _database;

    static CostUtility()
    {
        Init();
    }

    public static int GetColorCost(Color color)
    {
        // Zero is returned when no entry's colour equals the given one exactly, so unknown colours
        // are free.
        int cost = 0;
        List<ColourData> data = _database.Colours;
        if (data != null && data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                ColourData d = data[i];
                if (d.Data.Color.Equals(color))
                {
                    cost = d.Cost;
                    break;
                }
            }
        }

        return cost;
    }

    public static int GetEffectCost(Sprite sprite)
    {
        int cost = 0;
        EffectData[] data = _database.Effects;
        // A null sprite costs zero; otherwise the first effect whose icon sprite equals it gives
        // the cost.
        if (sprite != null)
        {
            if (data != null && data.Length > 0)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    EffectData d = data[i];
                    var s = SpriteFactory.GetSprite(d.Data.Icon.SpriteID);
                    if (s.Equals(sprite))
                    {
                        cost = d.Cost;
                        break;
                    }
                }
            }
        }

        return cost;
    }

    public static int GetSlotCost(int level)
    {
        int cost = 0;
        return cost;
    }

    public static bool BuyAndHandleRefundIfNeeded(BuyHandler buyHandler, Color newColor, Color oldColor)
    {
        int difference = CalculateDifference(newColor, oldColor);
        return BuyAndHandleRefundIfNeeded(buyHandler, difference);
    }

    public static bool BuyAndHandleRefundIfNeeded(BuyHandler buyHandler, Sprite newSprite, Sprite oldSprite)
    {
        int difference = CalculateDifference(newSprite, oldSprite);
        return BuyAndHandleRefundIfNeeded(buyHandler, difference);
    }

    private static bool BuyAndHandleRefundIfNeeded(BuyHandler buyHandler, int difference)
    {
        bool result = false;

        if (buyHandler == null)
        {
            throw new ArgumentNullException("buyHandler");
        }

        // Negative means the new item costs more: old 5 and new 8 give -3, so 3 is bought. The
        // currency is removed and the purchase reported only inside the success callback, so
        // result becomes true here only if that callback has run before this method returns.
        if (difference < 0)
        {
            buyHandler.Buy(Mathf.Abs(difference), (bool succes) =>
            {
                if (succes)
                {
                    CurrencyManager.RemoveAmount(CurrencyManager.DefaultCurrencyName, Mathf.Abs(difference));
                    buyHandler.ReportPurchase(difference);
                    result = true;
                }
            });
        }

        // Positive means the new item is cheaper: old 8 and new 5 give 3, which is refunded to the
        // default currency. A difference of zero does nothing and returns false.
        if(difference > 0)
        {
            result = true;
            CurrencyManager.AddAmount(CurrencyManager.DefaultCurrencyName, Mathf.Abs(difference));
            buyHandler.ReportPurchase(difference);
        }

        return result;
    }

    /// <summary>
    /// Get the difference between the two colors
    /// </summary>
    public static int CalculateDifference(Color newColor, Color oldColor)
    {
        int costNew = GetColorCost(newColor);
        int costOld = GetColorCost(oldColor);
        return costOld - costNew;
    }

    public static int CalculateDifference(Sprite newSprite, Sprite oldSprite)
    {
        int costNew = GetEffectCost(newSprite);
        int costOld = GetEffectCost(oldSprite);
        return costOld - costNew;
    }

    private static void Init()
    {
        if (_database == null)
        {
            _database = Database.GetDatabase();
        }
    }
}
