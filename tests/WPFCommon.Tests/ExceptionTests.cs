/*
 * Checks that FilePathNotFoundException's message is the resource text followed by the given path.
 */
using WPFCommon.Exceptions;

namespace WPFCommon.Tests;

public class ExceptionTests
{
    [Fact]
    public void FilePathNotFoundMessageIsResourceTextThenPath()
    {
        var ex = new FilePathNotFoundException("/no/such/file");
        Assert.Equal("Path does not exist: /no/such/file", ex.Message);
    }
}
