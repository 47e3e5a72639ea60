using iTextSharp.text;

/// <summary>
/// iText 4's Phrase.Add(object), which 043's writers call with text and with elements passed as object:
/// iTextSharp.LGPLv2.Core keeps only Add(IElement). As in iText 4, text is added as a chunk in the phrase's font.
/// In the global namespace: some callers name iText's types in full and import no iText namespace.
/// </summary>
internal static class PhraseAdd
{
    public static bool Add(this Phrase phrase, object o)
    {
        string text = o as string;
        if (text != null)
        {
            return phrase.Add(new Chunk(text, phrase.Font));
        }
        return phrase.Add((IElement)o);
    }
}
