/*
 * Result of an upload: the stored file name and how many data rows it held.
 */
namespace Model.Response
{
    public class UploadResponseViewModel
    {
        public string FileName { get; set; }

        public int DataCount { get; set; }
    }
}
