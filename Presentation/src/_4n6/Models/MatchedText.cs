namespace _4n6.Models
{
    /// <summary>
    /// One text match of a search.
    /// </summary>
    public class MatchedText
    {
    }
}
