/*
 * Contract with a single method that maps any object to a string.
 */
using System.Windows;

namespace WPFCommon.Controls
{
    public interface IEnumContentHandler
    {
        string Handle(object obj);
    }
}
