/*
 * Each test gets a fresh, GUID-named temp folder, created through the IFileIo in the constructor
 * and deleted in Dispose. The IFileIo is SystemFileIo wrapped in LoggingFileIo. One test checks a
 * write, list, read and delete round trip; the other checks that BackupCreatingFileSerializer
 * falls back to a backup when the XML no longer loads.
 */
using FENVAVEL.Sys;
using FENVAVEL.Sys.FileIo;
using FENVAVEL.Sys.FileSerializer;
using Xunit;
using File = FENVAVEL.Sys.File;

namespace Sys.Tests;

public class FileIoTests : IDisposable
{
    private readonly Folder _folder = new(Path.Combine(Path.GetTempPath(), "sys-tests-" + Guid.NewGuid()));
    private readonly IFileIo _fileIo = new LoggingFileIo(new SystemFileIo());

    public FileIoTests() => _fileIo.Create(_folder);

    public void Dispose() => _fileIo.Delete(_folder);

    [Fact]
    public void SystemFileIo_WritesListsReadsAndDeletesFilesInAFolder()
    {
        var file = new FullFile(_folder, new File("a.edid"));
        _fileIo.Write(file, "content");

        var listed = Assert.Single(_fileIo.GetAllFilesInFolder(_folder));
        // The listed entry must equal one built from the full path, so FullFile is compared by
        // value.
        Assert.Equal(FullFile.FromFullFilename(Path.Combine(_folder.Value, "a.edid")), listed);
        Assert.Equal("a.edid", (string)listed.File);
        Assert.Equal("content", _fileIo.Read(listed));

        _fileIo.Delete(listed);
        Assert.False(_fileIo.DoesFileExist(file));
        // Once deleted, a read throws FileNotFoundException instead of returning empty.
        Assert.Throws<FileNotFoundException>(() => _fileIo.Read(file));
    }

    [Fact]
    public void BackupCreatingSerializer_RestoresLastGoodFileWhenLoadFails()
    {
        var file = new FullFile(_folder, new File("settings.xml"));
        var serializer = new BackupCreatingFileSerializer(new XmlFileSerializer(_fileIo), _fileIo);
        serializer.Save(file, new List<int> { 1 });
        serializer.Save(file, new List<int> { 2 });
        // Overwriting the file with text that is not XML makes the XML load fail.
        _fileIo.Write(file, "not xml");

        // The result is [1], not [2]: the backup taken when [2] was saved holds the earlier
        // content.
        Assert.Equal([1], serializer.Load<List<int>>(file));
    }
}
