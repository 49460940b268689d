/*
 * Declares sealed classes that each hold exactly one internal static field, giving a single shared
 * slot for a type, callback, descriptor, buffer, list, WPF element, string or object. None of the
 * fields has an initializer, so every slot reads null until some code assigns it. Nothing here
 * locks or otherwise guards concurrent reads and writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;

namespace Presentation
{
    internal sealed class TypeCache
    {
        internal static Type CachedType;
    }

    internal sealed class PropertyChangeHandlers
    {
        internal static PropertyChangedCallback PropertyChangedHandler;
    }

    internal sealed class PropertyDescriptorCache
    {
        internal static DependencyPropertyDescriptor DependencyDescriptor;
    }

    internal sealed class TypeArrayCache
    {
        internal static Type[] CachedTypes;
    }

    internal sealed class StreamBuffer
    {
        internal static MemoryStream Buffer;
    }

    internal sealed class ByteBuffer
    {
        internal static byte[] Bytes;
    }

    internal sealed class MatchCollection
    {
        /// <summary>
        /// Stores a reference to the list rather than a copy, so every reader sees changes made
        /// through any holder of that list.
        /// </summary>
        internal static List<_4n6.Models.MatchedText> Matches;
    }

    internal sealed class ContextMenuHolder
    {
        internal static ContextMenu ContextMenu;
    }

    internal sealed class AdornerPlaceholderHolder
    {
        internal static AdornedElementPlaceholder AdornedPlaceholder;
    }

    internal sealed class TreeItemHolder
    {
        internal static TreeViewItem SelectedTreeItem;
    }

    internal sealed class TextHolder
    {
        internal static string Text;
    }

    internal sealed class AdornerCache
    {
        internal static Adorner[] Adorners;
    }

    internal sealed class ShadowEffectHolder
    {
        internal static DropShadowEffect DropShadow;
    }

    internal sealed class ObjectHolder
    {
        /// <summary>
        /// Typed as object, so readers must cast, and any value type stored here is boxed.
        /// </summary>
        internal static object Value;
    }
}
