/*
 * Obsolete generic contract with one method that takes a T to assign from.
 */
namespace WPFCommon.Interfaces;

[System.Obsolete]
public interface IAssignable<T>
{
    void Assign(T obj);
}
