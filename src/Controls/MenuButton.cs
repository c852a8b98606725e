/*
 * A button that opens its assigned ContextMenu when clicked or when the right mouse button is
 * released over it. ShowMenu gives the menu the button's DataContext, anchors it to the button at
 * PlacementMode, and opens it only if some MenuItem is visible; HideMenu closes it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using WPFCommon.Utilities;

namespace WPFCommon.Controls
{
    public class MenuButton : Button
    {
        public static readonly DependencyProperty PlacementModeProperty = DependencyProperty.Register("PlacementMode", typeof(PlacementMode), typeof(MenuButton), new PropertyMetadata(ValueBoxes.PlacementBottomBox));

        public PlacementMode PlacementMode
        {
            get => (PlacementMode)GetValue(PlacementModeProperty);
            set => SetValue(PlacementModeProperty, value);
        }

        protected override void OnClick()
        {
            base.OnClick();
            ShowMenu();
        }

        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            // Marking the event handled stops it bubbling to ancestor elements, so their handlers
            // don't also react to this right-click.
            e.Handled = true;
            ShowMenu();
        }

        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
        }

        public void ShowMenu()
        {
            if (ContextMenu != null)
            {
                // The ContextMenu is shown in a separate popup, so the DataContext is copied on
                // every open to keep item bindings on the button's current data.
                ContextMenu.DataContext = DataContext;
                ContextMenu.PlacementTarget = this;
                ContextMenu.Placement = PlacementMode;

                // Only open the menu when at least one item is visible

                bool hasVisibleItem = false;

                // Only MenuItem entries are checked, so a menu holding just separators or other
                // elements never opens.
                foreach (MenuItem item in ContextMenu.Items.OfType<MenuItem>())
                {
                    if (item.Visibility == Visibility.Visible)
                    {
                        hasVisibleItem = true;
                        break;
                    }
                }

                if (hasVisibleItem)
                {
                    ContextMenu.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Does nothing when no ContextMenu is assigned.
        /// </summary>
        public void HideMenu()
        {
            if (ContextMenu != null)
            {
                ContextMenu.IsOpen = false;
            }
        }
    }
}
