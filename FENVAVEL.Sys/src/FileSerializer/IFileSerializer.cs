namespace FENVAVEL.Sys.FileSerializer
{
    /// <summary>
    /// Saves and loads objects to and from files.
    /// </summary>
    public interface IFileSerializer
    {
        bool DoesFileExist(FullFile filename);
        void Save<T>(FullFile filename, T item);
        T Load<T>(FullFile filename);
    }
}
