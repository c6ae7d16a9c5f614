/*
 * Returns UI text from a fixed table; the row is chosen by Config.language and the column by
 * LocalizedStringID.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Driver 3D/Internationalization Data")]
public class InternationalizationData : ScriptableObject
{
  /// <summary>
  /// Rows are in the same language order as Config.languageNameList: German, French, Italian,
  /// English.
  /// </summary>
  protected static readonly string[, ] localizedStrings = new string[,] 
  {
    {"Französisch", "Deutsch", "Italienisch", "Englisch", "Sprache", "Deutsch"},
    {"Français", "Allemand", "Italien", "Anglais", "Langue", "Français"},
    {"Francese", "Tedesco", "Italiano", "Inglese", "Lingua", "Italiano"},
    {"French", "German", "Italian", "English", "Language", "English"}
  };

  public string GetLocalizedString(LocalizedStringID stringID) 
  {
    // A cast value outside the table's 4 rows or 6 columns throws IndexOutOfRangeException.
    return localizedStrings[(int)Config.language, (int)stringID];
  }
}
