/*
 * Event delegates typed on both sender and arguments; one variant, marked obsolete, returns a
 * value.
 */
using System;

namespace WPFCommon;

[Obsolete("不推荐使用")]
public delegate TReturn TypedEventHandlerWithReturn<TSender, TArgs, TReturn>(TSender sender, TArgs args);

public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
