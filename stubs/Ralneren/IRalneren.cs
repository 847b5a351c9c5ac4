// Stand-in for the host program's plug-in interface: only the member the plug-in calls.
namespace Ralneren
{
    public interface IRalneren
    {
        void InsertLuminaire(string name, string photometryFile);
    }
}
