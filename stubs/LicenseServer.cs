// Stand-in for the vendor's licence server, which cannot be reached from here. It refuses every
// owner and registration code, so the licence check stays in force.
namespace LicenseServer
{
    public static class LicenseService
    {
        public static bool Verify(string strOwner, string strCode)
        {
            return false;
        }
    }
}
