/*
 * File kinds, valued 0 (File) to 6 (Ppt) in declaration order.
 */
namespace Model.Enum
{
    public enum FileType
    {
        File,
        Zip,
        Word,
        Excel,
        Pdf,
        Txt,
        Ppt
    }
}
