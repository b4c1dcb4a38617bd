/*
 * Plain property holder that keeps the JSON body type inherited from BodyData.
 */
namespace TsunagaruNET.HttpBodyData
{
    internal class CheckVersionRequest : BodyData
    {
        public string latest_version { get; set; }
        public bool result { get; set; }
    }
}
