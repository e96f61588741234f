/*
 * Lazily creates one shared instance of T on first GetInstance call, then returns it.
 */
namespace Game.Base
{
    public class Singleton<T> where T: new()
    {
        private static T s_Instance = default(T);
        public static T GetInstance()
        {
            if (s_Instance == null)
                s_Instance = (default(T) != null ? default(T) : new T());
            return s_Instance;
        }
    }
}
