using MileNex;

namespace  MileNex.IO
{
    /// <summary>
    /// The numbers start at 1, so a default value of 0 matches no connector.
    /// </summary>
    public enum DestConnectorType
    {
        LocalOrNetwork = 1,
        Web = 2,
        FTP = 3,        
    }
     /// <summary>
     /// Gives file metadata without opening the file contents.
     /// </summary>
     public interface  IBasicFileProvider
    {
        MileNex.IO.BasicFileInfo GetFileInfo();
    }            
}
