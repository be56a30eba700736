/*
 * Plain settings holder for an upload size limit and two file-related strings.
 */
namespace BusinessObjects
{
    public class FileConfiguration
    {
        public long maxUploadFileSize { get; set; }
        public string validFile { get; set; }
        public string otherFile { get; set; }
        
    }
}
