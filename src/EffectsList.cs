/*
 * Fills the buyable list with one EffectView per effect in the database, parented under the list's
 * container. The content size fitter is enabled only after all views exist, and OnInstantiated
 * fires even when the database has no effects.
 */
using Fireworks.Api;
using Fireworks.Views;
using UnityEngine;

public class EffectsList : BuyableItemsList<EffectView>
{

    protected override void Instantiate()
    {
        EffectData[] data = _database.Effects;
        if (data != null)
        {
            for (int i = 0; i < data.Length; i++)
            {
                EffectData d = data[i];
                EffectView view = Instantiate(_prefab, _parent, false);
                view.SetInfo(d.Data);
                _list.Add(view);
            }
        }

        if (_contentSizeFitter != null)
        {
            _contentSizeFitter.enabled = true;
        }

        if (OnInstantiated != null)
        {
            OnInstantiated.Invoke();
        }
    }
}
