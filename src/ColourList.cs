/*
 * Builds one ColourView per database colour under _parent and keeps each in _list. It then enables
 * the content size fitter and raises OnInstantiated.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColourList : BuyableItemsList<Fireworks.Views.ColourView> {
    protected override void Instantiate () {
        List<Fireworks.Api.ColourData> colourDatas = _database.Colours;
        if (colourDatas != null) {
            for (int i = 0; i < colourDatas.Count; i++) {
                Fireworks.Api.ColourData data = colourDatas[i];
                // worldPositionStays is false, so each instance keeps its prefab's local layout
                // under the parent.
                Fireworks.Views.ColourView instance = Instantiate(_prefab, _parent, false);
                instance.SetColourInfo(data.Data);
                _list.Add(instance);
            }
        }

        // The fitter is switched on only after all children have been added.
        if (_contentSizeFitter != null) {
            _contentSizeFitter.enabled = true;
        }

        if (OnInstantiated != null) {
            OnInstantiated.Invoke();
        }
    }
}
