/*
 * An exception whose message is the resource text followed directly by the path. No separator is
 * added between them, and an inner exception can be attached.
 */
using WPFCommon.Properties;
using System;

namespace WPFCommon.Exceptions;

public class FilePathNotFoundException : Exception
{
    private static string HandleMessage(string filePath)
    {
        return Resources.PathDontExist + filePath;
    }

    public FilePathNotFoundException(string filePath) 
        : base (HandleMessage(filePath))
    {
    }
    public FilePathNotFoundException(string filePath, Exception innerException)
        : base(HandleMessage(filePath), innerException)
    {

    }
}
