/*
 * Builds indented text dumps of WPF element trees for debugging. One walks upward from an element
 * to its Window, and the other walks the visual tree downward from a root. Each line shows the
 * type name, plus the Name when a FrameworkElement has one, indented two spaces per level.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace WPFCommon.Helpers;

public static class ViewDebugHelper
{
    /// <summary>
    /// Prints the ancestors of the current control up to the parent window.
    /// </summary>
    /// <param name="child">The current control.</param>
    /// <returns>A string containing the ancestor details.</returns>
    public static string PrintAncestorsUpToWindow(this DependencyObject child)
    {
        if (child == null)
        {
            throw new ArgumentNullException(nameof(child));
        }

        var stringBuilder = new StringBuilder();
        int level = 0;

        // 遍历的时候加上 Name
        var current = child;
        // Ends after printing a Window or when no parent is found, so an element outside any
        // window is traced to its topmost ancestor.
        while (current != null)
        {
            stringBuilder.Append(new string(' ', level * 2));
            stringBuilder.Append(current.GetType().Name);

            if (current is FrameworkElement feCurrent && !string.IsNullOrEmpty(feCurrent.Name))
            {
                stringBuilder.Append($" (Name=\"{feCurrent.Name}\")");
            }
            stringBuilder.AppendLine();

            // 先判断是否已经到 Window，若是则停止再往上跑
            if (current is Window)
            {
                break;
            }

            // VisualTreeHelper -> GetParent -> null ?? FrameworkElement.Parent -> null ?? ContentElement.Parent
            var next = current is Visual || current is Visual3D ? VisualTreeHelper.GetParent(current) : null;
            if (next == null && current is FrameworkElement fe)
            {
                next = fe.Parent;
            }
            else if (next == null && current is FrameworkContentElement fce)
            {
                next = ContentOperations.GetParent(fce);
            }

            current = next;
            level++;
        }

        return stringBuilder.ToString();
    }


    public static string PrintVisualTree(DependencyObject root)
    {
        if (root == null)
            throw new ArgumentNullException(nameof(root));

        StringBuilder sb = new StringBuilder();
        BuildTree(root, 0, sb);
        return sb.ToString();
    }

    /// <summary>
    /// Walks depth-first, printing each parent before its children and following only visual
    /// children, so content elements that exist solely in the logical tree never appear. The
    /// recursion goes as deep as the tree.
    /// </summary>
    private static void BuildTree(DependencyObject node, int depth, StringBuilder sb)
    {
        // 打印缩进
        sb.Append(new string(' ', depth * 2));
        // 打印节点类型
        sb.Append(node.GetType().Name);

        // 如果该节点是 FrameworkElement，并且 Name 不为空，就打印 (Name="xxx")
        if (node is FrameworkElement fe && !string.IsNullOrEmpty(fe.Name))
        {
            sb.Append($" (Name=\"{fe.Name}\")");
        }

        sb.AppendLine();

        // 遍历子项
        int childCount = VisualTreeHelper.GetChildrenCount(node);
        for (int i = 0; i < childCount; i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(node, i);
            BuildTree(child, depth + 1, sb);
        }
    }




}
