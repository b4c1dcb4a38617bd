/*
 * Adds no members to BodyData and keeps its JSON body type.
 */
using TsunagaruNET.HttpBodyData;

namespace TsunagaruNET.HttpBodyData
{
    internal class RegistResponse : BodyData
    {
    }
}
