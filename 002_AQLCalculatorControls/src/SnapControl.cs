/*
 * Provides a vertical picker that stacks its item controls on a canvas and snaps the selected one
 * to a center line. Dragging, the mouse wheel, the arrow keys and SelectedElementIdx all change
 * the selection. AdjustPosition then moves the presenter with a timed Rx animation and raises
 * ItemSelected. Selection cannot be applied until the template has supplied PART_ItemsPresenter
 * and the item list has been built. For that reason selection first runs from OnApplyTemplate and
 * again from the first OnRender. One SerialDisposable holds the running animation, so a new move
 * or a drag cancels the one in progress.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

#endregion

namespace AQL_Calculator.Controls
{
    /// <summary>
    /// Each item must be a Control; RebuildChildsFromXaml casts them and sums their Height to size
    /// the presenter.
    /// </summary>
    [TemplatePart(Name = "PART_ItemsPresenter", Type = typeof(ItemsPresenter))]
    public class SnapControl : ItemsControl
    {
        /// <summary>
        /// Holds the current MoveTo animation; assigning a new one disposes the old.
        /// </summary>
        private readonly SerialDisposable _serial = new SerialDisposable();
        public static readonly DependencyProperty ElasticValueProperty;
        public static readonly DependencyProperty SelectedElementProperty;
        public static readonly DependencyProperty PresenterPositionProperty;
        public static readonly DependencyProperty AnimationDurationProperty;
        public static readonly DependencyProperty AnimationTimeStepProperty;
        public static readonly DependencyProperty SelectedElementIdxProperty;
        public static readonly DependencyProperty CenterVerticalOffsetProperty;
        public static readonly DependencyProperty HeaderProperty;
        public static readonly DependencyProperty HeaderBrushProperty;
        public static readonly DependencyProperty HeaderMouseOverBrushProperty;

        public static readonly RoutedEvent ItemSelectedEvent;

        public Brush HeaderMouseOverBrush
        {
            get => (Brush) GetValue(HeaderMouseOverBrushProperty);

            set => SetValue(HeaderMouseOverBrushProperty, value);
        }

        public Brush HeaderBrush
        {
            get => (Brush) GetValue(HeaderBrushProperty);

            set => SetValue(HeaderBrushProperty, value);
        }

        public event EventHandler<object> ItemSelected
        {
            add => AddHandler(ItemSelectedEvent, value);

            remove => RemoveHandler(ItemSelectedEvent, value);
        }

        public string Header
        {
            get => (string) GetValue(HeaderProperty);

            set => SetValue(HeaderProperty, value);
        }

        public double CenterVerticalOffset
        {
            get => (double) GetValue(CenterVerticalOffsetProperty);

            set => SetValue(CenterVerticalOffsetProperty, value);
        }

        private static void OnSelectedElementIdxChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as SnapControl;

            // An unboxing failure falls back to 0. SetSelectedByIndex clamps the index, so 7 with
            // five items selects index 4.
            var idx = (e.NewValue as int?) ?? 0;

            if (self == null)
            {
                return;
            }
            // Writing the same value again does not change it, so this callback is not re-entered.
            self.SetValue(SelectedElementIdxProperty, idx);
            self.SetSelectedByIndex(idx);
        }

        public int SelectedElementIdx
        {
            set => SetValue(SelectedElementIdxProperty, value);

            get => (int) GetValue(SelectedElementIdxProperty);
        }

        public double AnimationTimeStep
        {
            get => (double) GetValue(AnimationTimeStepProperty);

            set => SetValue(AnimationTimeStepProperty, value);
        }

        public double AnimationDuration
        {
            get => (double) GetValue(AnimationDurationProperty);

            set => SetValue(AnimationDurationProperty, value);
        }

        static SnapControl()
        {
            ElasticValueProperty = DependencyProperty.Register("ElasticValue",
                typeof(double), typeof(SnapControl), new PropertyMetadata(0.0));

            SelectedElementProperty = DependencyProperty.Register("SelectedElement",
                typeof(object), typeof(SnapControl), new PropertyMetadata(null));

            PresenterPositionProperty = DependencyProperty.Register("PresenterPosition",
                typeof(double), typeof(SnapControl), new PropertyMetadata(0.0, OnPosChanged));

            AnimationDurationProperty = DependencyProperty.Register("AnimationDuration",
                typeof(double), typeof(SnapControl), new PropertyMetadata(0.125));

            AnimationTimeStepProperty = DependencyProperty.Register("AnimationTimeStep",
                typeof(double), typeof(SnapControl), new PropertyMetadata(0.001));

            SelectedElementIdxProperty = DependencyProperty.Register("SelectedElementIdx",
                typeof(int), typeof(SnapControl), new PropertyMetadata(0, OnSelectedElementIdxChange));

            CenterVerticalOffsetProperty = DependencyProperty.Register("CenterVerticalOffset",
                typeof(double), typeof(SnapControl), new PropertyMetadata(0.0));

            HeaderProperty = DependencyProperty.Register("Header",
                typeof(string), typeof(SnapControl), new PropertyMetadata(null));

            HeaderBrushProperty = DependencyProperty.Register("HeaderBrush", typeof(Brush),
                typeof(SnapControl), new PropertyMetadata(null));

            HeaderMouseOverBrushProperty = DependencyProperty.Register("HeaderMouseOverBrush",
                typeof(Brush), typeof(SnapControl), new PropertyMetadata(null));

            ItemSelectedEvent = EventManager.RegisterRoutedEvent("ItemSelected",
                RoutingStrategy.Bubble, typeof(EventHandler<object>), typeof(SnapControl));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SnapControl),
                new FrameworkPropertyMetadata(typeof(SnapControl)));
        }

        private List<Control> _itemsControls;
        private Point _lastMousePosition;
        private ItemsPresenter _presenter;

        public double PresenterPosition
        {
            get => (double) GetValue(PresenterPositionProperty);

            set => SetValue(PresenterPositionProperty, value);
        }

        public object SelectedElement
        {
            // Returns the first item while nothing is selected.
            get => GetValue(SelectedElementProperty) ?? Items.GetItemAt(0);

            set => SetValue(SelectedElementProperty, value);
        }

        public double ElasticValue
        {
            get => (double) GetValue(ElasticValueProperty);

            set => SetValue(ElasticValueProperty, value);
        }

        /// <summary>
        /// Looked up from the template on first use and cached; null until the template has been
        /// applied.
        /// </summary>
        private ItemsPresenter Presenter => _presenter ?? (_presenter = GetTemplateChild("PART_ItemsPresenter") as ItemsPresenter);

        private static void OnPosChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pos = (e.NewValue as double?) ?? 0;
            var self = (SnapControl)d;
            if (self.Presenter != null)
            {
                // Lets animations or bindings of PresenterPosition move the presenter vertically
                // on the canvas.
                Canvas.SetTop(self.Presenter, pos);
            }
        }

        private void RebuildVisualChildList()
        {
            RebuildChildsFromXaml();
        }

        private void RebuildChildsFromXaml()
        {
            _itemsControls = Items.Cast<Control>().ToList();
            var height = _itemsControls.Sum(e => e.Height);
            // The presenter's height becomes the sum of the items' Height values, which GetDelta
            // uses for the lower drag bound.
            Presenter.Height = height;
        }

        public void SetSelectedByIndex(int idx)
        {
            // The list is null until the template has been applied; OnApplyTemplate and the first
            // OnRender call this again.
            if (_itemsControls == null || _itemsControls.Count == 0)
            {
                return;
            }
            var trueIdx = (idx < 0) ? 0 : (idx >= _itemsControls.Count) ? _itemsControls.Count - 1 : idx;
            SelectedElement = _itemsControls[trueIdx];
            AdjustPosition();
        }

        private bool _isInit;

        /// <summary>
        /// Repeats the initial selection once during the first render, when item heights have been
        /// measured.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (!_isInit)
            {
                SetSelectedByIndex(SelectedElementIdx);
                _isInit = true;
            }
        }

        public override void EndInit()
        {
            base.EndInit();

            // MouseLeave ends a drag the same way as releasing the button, so the list snaps even
            // when the pointer leaves the control.
            MouseLeftButtonDown += BeginDrag;
            MouseLeftButtonUp += EndDrag;
            MouseMove += Drag;
            MouseLeave += EndDrag;
            KeyDown += OnKeyDownEvent;
            MouseWheel += OnMouseWheelEvent;
        }

        /// <summary>
        /// Moves the presenter top linearly from its current value to newY. With the defaults,
        /// every 0.001 s of timer time adds 0.001 to time, and the top is set to top + (newY - top)
        /// * time / 0.125. Going from 0 to -100, time 0.0625 puts it at -50. The ticks are
        /// marshalled to the dispatcher. When the elapsed time passes the duration, completion sets
        /// newY exactly.
        /// </summary>
        public void MoveTo(double newY)
        {
            var top = Canvas.GetTop(Presenter);
            // An unset Canvas.Top is NaN; it is treated as 0.
            top = (double.IsNaN(top) || double.IsInfinity(top)) ? 0 : top;
            var time = 0.0;
            var step = AnimationTimeStep;
            var duration = AnimationDuration;
            _serial.Disposable = Observable.Interval(TimeSpan.FromSeconds(step))
                .TakeWhile(_ => time <= duration)
                .Do(_ => time += step)
                .Select(_ => time / duration)
                .ObserveOnDispatcher(DispatcherPriority.Send)
                .Subscribe(currentTime => Canvas.SetTop(Presenter, top + (newY - top) * currentTime),
                    e =>
                    {
                    },
                    () => Canvas.SetTop(Presenter, newY));
        }

        private void OnMouseWheelEvent(object sender, MouseWheelEventArgs e)
        {
            // A positive delta selects the next element. A zero or negative delta selects the
            // previous one.
            if (e.Delta > 0)
            {
                SelectNextElement();
                return;
            }
            SelectPrevElement();
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Down && e.Key != Key.Up)
            {
                return;
            }

            if (e.Key == Key.Down)
            {
                SelectNextElement();
                // Marked handled so the arrow key does not go on to parent elements.
                e.Handled = true;
                return;
            }
            SelectPrevElement();
            e.Handled = true;
        }

        private void SelectPrevElement()
        {
            // If the selection is not in the list, the index is -1, so the previous element is
            // left unchanged while SelectNextElement picks the first element.
            var selectedIdx = _itemsControls.FindIndex(e => SelectedElement == e);
            if (selectedIdx - 1 >= 0)
            {
                SelectedElement = _itemsControls[selectedIdx - 1];
                AdjustPosition();
            }
        }

        private void SelectNextElement()
        {
            var selectedIdx = _itemsControls.FindIndex(e => SelectedElement == e);
            if (selectedIdx + 1 < _itemsControls.Count)
            {
                SelectedElement = _itemsControls[selectedIdx + 1];
                AdjustPosition();
            }
        }

        /// <summary>
        /// Handles MouseLeave; the overload below handles the button release.
        /// </summary>
        private void EndDrag(object sender, MouseEventArgs e)
        {
            if (_inDrag)
            {
                AdjustPosition();
                _inDrag = false;
            }
        }

        private void Drag(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // Stops any snap animation so it cannot fight the drag.
            _serial.Disposable?.Dispose();

            var currentPos = e.GetPosition(this);

            var delta = GetDelta(currentPos);

            _lastMousePosition = currentPos;

            if (NoNeedMovePresenter(delta))
            {
                return;
            }

            var top = Canvas.GetTop(Presenter);

            // Delta is last minus current, so a mouse move from y=100 to y=110 gives -10 and the
            // presenter follows the mouse down by 10.
            top -= delta.Y;

            Canvas.SetTop(Presenter, top);

            UpdateSelectedElement(top);
        }

        /// <summary>
        /// Walks the items from the given top, summing their ActualHeight, and selects the item
        /// whose center is nearest HalfHeight. With top -30 and two 40-pixel items, the centers are
        /// -10 and 30. For HalfHeight 25 the distances are 35 and 5, so the second item wins. Only
        /// the selection changes here; snapping happens when the drag ends.
        /// </summary>
        private void UpdateSelectedElement(double currentPosition)
        {
            var correctionDist = double.MaxValue;
            var nextElemPos = currentPosition;
            var activeElem = _itemsControls.FirstOrDefault();

            // ReSharper disable once AssignNullToNotNullAttribute
            foreach (var control in _itemsControls)
            {
                var elemCenterPos = nextElemPos + control.ActualHeight / 2;
                nextElemPos += control.ActualHeight;

                // ReSharper disable once PossibleLossOfFraction
                if (correctionDist > Math.Abs(elemCenterPos - HalfHeight))
                {
                    correctionDist = Math.Abs(elemCenterPos - HalfHeight);
                    activeElem = control;
                }
            }

            SelectedElement = activeElem;
        }

        private Vector GetDelta(Point currentPos)
        {
            var delta = _lastMousePosition - currentPos;

            // The presenter is past the top bound when its top edge lies more than ElasticValue
            // below the center line. It is past the lower bound when its bottom edge lies more
            // than ElasticValue above the center line.
            var isOutBoundsTop = Canvas.GetTop(Presenter) > HalfHeight + ElasticValue;
            var isOutBoundsDown = Canvas.GetTop(Presenter) + Presenter.ActualHeight < HalfHeight - ElasticValue;

            // A drag that would push further out of bounds becomes a zero vector. A drag back
            // toward the center still passes through.
            return isOutBoundsTop && delta.Y < 0 || isOutBoundsDown && delta.Y > 0 ? new Vector() : delta;
        }

        /// <summary>
        /// The snap line is the control's vertical middle shifted by CenterVerticalOffset.
        /// </summary>
        public double HalfHeight => ActualHeight / 2 + CenterVerticalOffset;

        private bool NoNeedMovePresenter(Vector delta)
        {
            // Movements below 0.00001 pixels are ignored.
            return Presenter == null || Math.Abs(delta.Y) < 0.00001;
        }

        private void EndDrag(object sender, MouseButtonEventArgs e)
        {
            if (_inDrag)
            {
                AdjustPosition();
                _inDrag = false;
            }
        }

        private void AdjustPosition()
        {
            // With no items there is nothing to snap to.
            if (_itemsControls.Count == 0)
            {
                return;
            }
            // A changed index reselects through OnSelectedElementIdxChange, which comes back here.
            var idx = _itemsControls.IndexOf(SelectedElement as Control);
            if (idx != SelectedElementIdx)
            {
                SelectedElementIdx = idx;
                return;
            }
            // Reached only when the index already matches the selection. For example, a selection
            // outside the list gives idx -1. That clamps back to item 0 through
            // SetSelectedByIndex, sets the index to 0 and then arrives here.
            MoveTo(GetNearElementOffset());
            RaiseEvent(new RoutedEventArgs(ItemSelectedEvent, SelectedElement));
        }

        /// <summary>
        /// Returns the presenter top that puts the selected item's center on HalfHeight. It adds
        /// the heights of the items before the selection, using Height while ActualHeight is still
        /// 0. With three 40-pixel items, the third selected and HalfHeight 100, the result is 100 -
        /// 80 - 20 = 0. If the selection is not found, every item's height is added and the last
        /// item is used for the half height.
        /// </summary>
        private double GetNearElementOffset()
        {
            var offsetY = 0.0;
            // ReSharper disable once AssignNullToNotNullAttribute
            var lastControl = _itemsControls[0];
            foreach (var control in _itemsControls)
            {
                lastControl = control;
                if (control == SelectedElement)
                {
                    break;
                }
                offsetY += control.ActualHeight > 0 ? control.ActualHeight : control.Height;
            }
            return HalfHeight - offsetY - lastControl.ActualHeight / 2;
        }

        private bool _inDrag;

        private void BeginDrag(object sender, MouseButtonEventArgs e)
        {
            // Takes keyboard focus so the Up and Down keys reach OnKeyDownEvent.
            Focus();
            _lastMousePosition = e.GetPosition(this);
            // Clears any WPF animation on PresenterPosition so it cannot keep moving the presenter
            // during the drag.
            BeginAnimation(PresenterPositionProperty, null);
            _inDrag = true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The item list and presenter height are rebuilt here because PART_ItemsPresenter
            // exists only after the template is applied.
            RebuildVisualChildList();
            SetSelectedByIndex(SelectedElementIdx);
        }

        private void SetPosition()
        {
            Canvas.SetTop(Presenter, GetNearElementOffset());
        }
    }
}
