// Stand-in for the engine's ad service. Show is logged and counted in shown for a run to read.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int shown;

        public static void Show()
        {
            shown++;
            Debug.Log("ad asked for: UnityAds");
        }
    }
}
