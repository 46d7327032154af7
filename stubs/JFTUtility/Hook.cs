// Stand-in for JFTUtility's keyboard hook. The Windows hook can't exist here; this only keeps
// whether the hook is set.
namespace JFTUtility
{
    public class Hook
    {
        private static Hook instance;

        private bool isSet;

        public static Hook Instance()
        {
            if (instance == null)
            {
                instance = new Hook();
            }
            return instance;
        }

        public void SetHook()
        {
            isSet = true;
        }

        public void UnHook()
        {
            isSet = false;
        }
    }
}
