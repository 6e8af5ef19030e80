// Stand-in for PaperPlaneTools.RateBox (the rate-this-app dialog): tells what it would do.
namespace PaperPlaneTools
{
    public class RateBox
    {
        public static readonly RateBox Instance = new RateBox();

        public void Show()
        {
            UnityEngine.Engine.Tell("rate box: would decide whether to show itself");
        }

        public void ForceShow()
        {
            UnityEngine.Engine.Tell("rate box: rate dialog shown");
        }
    }
}
