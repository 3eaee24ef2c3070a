// Stands in for the MAPI library's MAPIUtils and for the helper that the module creates by the
// ProgId SSOutlook.SSMAPIUtils. Neither is on this machine.
using System.Runtime.InteropServices;

namespace Redemption
{
  public interface MAPIUtils
  {
    void Cleanup();
  }
}

namespace SSOutlook
{
  [ProgId("SSOutlook.SSMAPIUtils")]
  public class SSMAPIUtils : Redemption.MAPIUtils
  {
    public void Cleanup()
    {
      // This helper holds no MAPI session, so there is nothing to release.
    }
  }
}
