/*
 * Picks a random colour from the database's colour list, loading the database on first use. A
 * non-default argument names a colour that the result must differ from.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorUtility {
    private static Database _database;

    public static Color GetRandomColor (Color notSameAs) {
        Color result = Color.white;

        Init();

        List<Fireworks.Api.ColourData> colours = _database.Colours;
        int amount = colours.Count;

        // A default Color means there is no colour to avoid, so one draw is enough.
        if (notSameAs == default(Color)) {
            // With integer bounds, Random.Range excludes the maximum, so indices run from 0 to
            // Count - 1.
            result = colours[Random.Range(0, amount)].Data.Color;
        }

        if (notSameAs != default(Color)) {
            result = notSameAs;
            // Starts equal to notSameAs so that at least one draw happens, and redraws until the
            // pick differs.
            while (result == notSameAs) {
                int index = Random.Range(0, amount);
                result = colours[index].Data.Color;
            }        
        }

        return result;
    }

    private static void Init () {
        if(_database == null) {
            _database = Database.GetDatabase();
        }
    }
}
