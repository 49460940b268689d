/*
 * Enum values naming four spelling context-menu style resource keys.
 */
namespace _4n6UI.Support
{
    internal enum ResourceKeyId
    {
        SpellingSuggestionMenuItemStyle,
        SpellingIgnoreAllMenuItemStyle,
        SpellingNoSuggestionsMenuItemStyle,
        SpellingSeparatorStyle,

    }
}
