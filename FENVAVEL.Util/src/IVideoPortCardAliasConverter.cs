/*
 * Converts between numeric card ids and their string aliases, both directions.
 */
namespace FENVAVEL.Util
{
    public interface IVideoPortCardAliasConverter
    {
        string GetCardAlias(int cardId);
        int GetCardId(string cardAlias);
    }
}
