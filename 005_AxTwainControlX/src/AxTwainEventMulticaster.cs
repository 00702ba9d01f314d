/*
 * Implements ITwainEvents and forwards its OnFinish, OnCancel and OnAcquire callbacks to the
 * owning AxTwain, which raises the matching event with itself as sender.
 */
using System;
using System.Windows.Forms;
using TwainControlX;
namespace AxTwainControlX {
    public class AxTwainEventMulticaster : TwainControlX.ITwainEvents {
        private AxTwain parent;
        public AxTwainEventMulticaster(AxTwain parent) {
            this.parent = parent;
        }
        public virtual void OnFinish() {
            // The callback has no arguments, so handlers receive an empty EventArgs.
            System.EventArgs eventArgs = new System.EventArgs();
            parent.RaiseOnOnFinish(parent, eventArgs);
        }
        public virtual void OnCancel() {
            System.EventArgs eventArgs = new System.EventArgs();
            parent.RaiseOnOnCancel(parent, eventArgs);
        }
        public virtual void OnAcquire() {
            System.EventArgs eventArgs = new System.EventArgs();
            parent.RaiseOnOnAcquire(parent, eventArgs);
        }
    }
}
