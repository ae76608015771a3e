/*
 * Adds two Rx helpers for WPF code. AddTo puts a subscription into a collection and returns it, so
 * it can be chained. ToObservable turns changes of a dependency property on one object into an
 * observable sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;

namespace AQL_Calculator.Controls
{
    public static class RxExt
    {
        public static IDisposable AddTo(this IDisposable disposable, ICollection<IDisposable> disposables)
        {
            disposables.Add(disposable);
            return disposable;
        }

        /// <summary>
        /// Emits only on later changes, not the current value. A value that is not a T is emitted
        /// as default(T). Disposing the subscription removes the change handler.
        /// </summary>
        public static IObservable<T> ToObservable<T>(this (DependencyObject depObj, DependencyProperty depProp) dep)
        {
            return Observable.Create<T>(observer =>
            {
                var (depObj, depProp) = dep;
                var descriptor = DependencyPropertyDescriptor.FromProperty(depProp, depObj.GetType());
                EventHandler handler = (s, e) => { observer.OnNext(descriptor.GetValue(depObj) is T result ? result : default(T)); };
                descriptor.AddValueChanged(depObj, handler);
                return () => descriptor.RemoveValueChanged(depObj, handler);
            });
        }
    }
}
