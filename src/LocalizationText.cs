using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in each language, read once from Resources/Localization (a row a key, a column a
/// language). The language is "English" until set; a key that the file lacks comes back as it is.
/// </summary>
public static class LocalizationText
{
    private static string language = "English";

    private static string[] languages;

    private static Dictionary<string, string[]> texts;

    public static void SetLanguage(string value)
    {
        language = value;
    }

    public static string GetLanguage()
    {
        return language;
    }

    public static string GetText(string key)
    {
        if (texts == null)
        {
            Load();
        }
        int column = Array.IndexOf(languages, language);
        string[] row;
        if (column < 1 || !texts.TryGetValue(key, out row))
        {
            return key;
        }
        return row[column];
    }

    private static void Load()
    {
        string[] lines = Resources.Load<TextAsset>("Localization").text.Split('\n');
        languages = lines[0].Trim().Split(',');
        texts = new Dictionary<string, string[]>();
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Trim().Split(',');
            if (cells.Length == languages.Length)
            {
                texts[cells[0]] = cells;
            }
        }
    }
}
