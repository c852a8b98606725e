/*
 * Declares a void delegate that takes a single Type argument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace WPFCommon.WPF.Extensions;

public delegate void FocusOnLoadedAction(Type type);
