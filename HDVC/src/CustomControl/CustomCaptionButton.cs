/*
 * Holds the state of one caption button tied to a hit-test value: its bounds and its hovered,
 * pressed and enabled flags. Each setter compares the new value with the stored one and raises
 * PropertyChanged, carrying the property's name, only on a real change. A new button starts
 * enabled, not hovered and not pressed, and these defaults raise no event.
 */
namespace HDVC.CustomControl
{
    using System.Drawing;

    internal class CustomCaptionButton : System.ComponentModel.Component, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fixed at construction: the setter is private and only the constructor assigns it.
        /// </summary>
        public API.HitTest HitTest { get; private set; }

        private Rectangle m_bound;
        public Rectangle Bounds
        {
            get
            {
                return this.m_bound;
            }

            set
            {
                // Rectangle equality compares location and size, so assigning an identical
                // rectangle returns here without notifying anyone.
                if (value == this.m_bound)
                {
                    return;
                }

                this.m_bound = value;
                // The name string must match the property name, because listeners tell the changes
                // apart by it.
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Bounds"));
            }
        }

        private bool m_pressed;
        private bool m_hovered;
        private bool m_enabled;
        public bool Hovered
        {
            get
            {
                return this.m_hovered;
            }

            set
            {
                if (value == this.m_hovered)
                {
                    return;
                }

                this.m_hovered = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Hovered"));
            }
        }

        public bool Pressed
        {
            get
            {
                return this.m_pressed;
            }

            set
            {
                if (value == this.m_pressed)
                {
                    return;
                }

                this.m_pressed = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Pressed"));
            }
        }

        public bool Enabled
        {
            get
            {
                return this.m_enabled;
            }

            set
            {
                if (value == this.m_enabled)
                {
                    return;
                }

                this.m_enabled = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Enabled"));
            }
        }

        public CustomCaptionButton(API.HitTest hitTest)
        {
            this.HitTest = hitTest;
            // Fields are set directly rather than through the properties, so building a button
            // raises no change events.
            this.m_hovered = false;
            this.m_enabled = true;
            this.m_pressed = false;
        }

        private void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // PropertyChanged stays null until a handler subscribes, so with no listeners a change
            // is stored silently.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }
    }
}
