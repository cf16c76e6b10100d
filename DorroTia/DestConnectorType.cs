/*
 * Numbers destination connector kinds from 1, with PartnerDLL to Exchange counting on as 4 to 6,
 * and declares a provider of basic file information.
 */
using MileNex;

namespace DorroTia
{
    public enum DestConnectorType
    {
        LocalOrNetwork = 1,
        Web = 2,
        FTP = 3,
        PartnerDLL,
        SkyDrive,
        Exchange,
    }
     public interface  IBasicFileProvider
    {
        IBasicFileInfo GetFileInfo();
    }            
}
