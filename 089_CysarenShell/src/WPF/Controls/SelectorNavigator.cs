/*
 * Turns key presses and mouse clicks on a WPF Selector that holds suggestions into selection moves
 * and three callbacks: cancel, confirm and selection-changed (named boundary). The owner forwards
 * KeyDown events to HandleKeyDown, while the constructor itself hooks PreviewMouseUp on the
 * selector it is given. Up/Down and Tab/Shift+Tab step SelectedIndex, wrapping through -1 (no
 * selection), and then fire the selection-changed callback. Enter fires confirm and Escape fires
 * cancel. Each callback is a multicast delegate built up and taken apart through its Add/Remove
 * pair.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// Implements keyboard navigation and mouse click handling for a suggestion selector.
    /// </summary>
    internal class SelectorNavigator
    {
        public delegate void CancelHandler();
        public delegate void ConfirmHandler();
        public delegate void BoundaryHandler();

        /// <summary>
        /// SetSelector replaces this reference, but the PreviewMouseUp handler stays attached to
        /// the selector passed to the constructor.
        /// </summary>
        private Selector suggestionSelector;
        private CancelHandler handleBlurAction;
        private ConfirmHandler handleEnterAction;
        /// <summary>
        /// Raised after every keyboard move, and before confirm on a click, so the owner sees the
        /// new selection before confirming.
        /// </summary>
        private BoundaryHandler handleSelectedStringReady;


        public SelectorNavigator(Selector pSuggestionSelector)
        {
            SetSelector(pSuggestionSelector);
            GetSelector().PreviewMouseUp += new MouseButtonEventHandler(PreviewMouseUpHandler);
        }


        /// <summary>
        /// For handling "Escape" key events
        /// </summary>
        /// <param name="pAction"></param>
        public void AddCancelRequested(CancelHandler pAction)
        {
            handleBlurAction += pAction;
        }

        public void RemoveCancelRequested(CancelHandler pAction)
        {
            handleBlurAction -= pAction;
        }


        /// <summary>
        /// For handling "Enter" key events
        /// </summary>
        /// <param name="pAction"></param>
        public void AddConfirmed(ConfirmHandler pAction)
        {
            handleEnterAction += pAction;
        }

        public void RemoveConfirmed(ConfirmHandler pAction)
        {
            handleEnterAction -= pAction;
        }

        /// <summary>
        /// For handling a change of the selected item
        /// </summary>
        /// <param name="pAction"></param>
        public void AddBoundaryReached(BoundaryHandler pAction)
        {
            handleSelectedStringReady += pAction;
        }

        public void RemoveBoundaryReached(BoundaryHandler pAction)
        {
            handleSelectedStringReady -= pAction;
        }


        public Selector GetSelector()
        {
            return this.suggestionSelector;
        }

        public void SetSelector(Selector pSuggestionSelector)
        {
            this.suggestionSelector = pSuggestionSelector;
        }

        /// <param name="pEventArgs"></param>
        public void HandleKeyDown(KeyEventArgs pEventArgs)
        {
            // Keys not listed are ignored. Only Tab is marked handled, so its default handling
            // does not also run, while Enter, Escape and the arrows still reach other handlers.
            switch (pEventArgs.Key)
            {
                case Key.Enter:
                {
                    if (handleEnterAction != null)
                    {
                        handleEnterAction();
                    }
                    break;
                }
                case Key.Tab:
                {
                    // Shift is read from the current keyboard state, not from the event args.
                    if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                        goToPreviousItem();
                    else
                        goToNextItem();
                    pEventArgs.Handled = true;
                    break;
                }
                case Key.Down:
                {
                    goToNextItem();
                    break;
                }
                case Key.Up:
                {
                    goToPreviousItem();
                    break;
                }
                case Key.Escape:
                {
                    if (handleBlurAction != null)
                    {
                        handleBlurAction();
                    }
                    break;
                }
            }
        }
        void goToPreviousItem()
        {
            // Example with 3 items: index 0 moves to -1 (nothing selected), and -1 wraps to 2.
            // With no items, -1 is set to Count - 1, which is -1 again.
            int oldIndex = GetSelector().SelectedIndex;
            if (oldIndex != -1)
            {
                GetSelector().SelectedIndex -= 1;
            }
            else
            {
                GetSelector().SelectedIndex = GetSelector().Items.Count - 1;
            }

            if (handleSelectedStringReady != null)
            {
                handleSelectedStringReady();
            }
        }


        void goToNextItem()
        {
            int oldIndex = GetSelector().SelectedIndex;
            // Example with 3 items: 1 moves to 2, 2 moves to -1, and -1 moves to 0. With no items,
            // -1 equals Count - 1, so it stays -1.
            if (oldIndex != GetSelector().Items.Count - 1)
            {
                GetSelector().SelectedIndex += 1;
            }
            else
            {
                GetSelector().SelectedIndex = -1;
            }

            if (handleSelectedStringReady != null)
            {
                handleSelectedStringReady();
            }
        }

        /// <summary>
        /// A click on an item selects it and confirms the selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewMouseUpHandler(Object sender, MouseButtonEventArgs e)
        {
            // The selection callback fires before confirm so that confirm sees the clicked item.
            // This runs for any mouse button released anywhere over the selector, including empty
            // space.
            if (handleSelectedStringReady != null)
                handleSelectedStringReady();

            if (handleEnterAction != null)
                handleEnterAction();
        }
    }
}
