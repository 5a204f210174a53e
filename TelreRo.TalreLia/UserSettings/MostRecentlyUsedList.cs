/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace TelreRo.TalreLia.UserSettings
{
    class MostRecentlyUsedList
    {
        public MostRecentlyUsedList()
        {
        }
    }
}
