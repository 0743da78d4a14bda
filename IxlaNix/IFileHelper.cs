/*
 * Declares platform file access: resolving a local path, and saving or loading bytes.
 */
namespace IxlaNix
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename, string folder);
        void SaveFile(string filename, string folder, byte[] bytes);
        byte[] LoadFile(string filename, string folder);
    }
}
