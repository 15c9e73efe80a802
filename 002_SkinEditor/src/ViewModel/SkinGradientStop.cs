/*
 * Holds one gradient stop, a color plus an integer offset, and raises PropertyChanged only when a
 * setter gets a different value.
 */
using DevExpress.Mvvm;
using System.ComponentModel;
using System.Drawing;

namespace SkinEditor.ViewModel {
    public class SkinGradientStop : INotifyPropertyChanged {
        private Color colorCore;
        private int offsetCore;

        public SkinGradientStop(Color color, int offset) {
            // Set through the properties, but no handler can be attached yet, so nothing is
            // raised.
            Color = color;
            Offset = offset;
        }

        public Color Color {
            get { return colorCore; }
            set {
                // Equal values return early, so listeners see no change event.
                if (colorCore == value)
                    return;
                colorCore = value;
                RaisePropertyChanger("Color");
            }
        }

        void RaisePropertyChanger(string propertyName) {
            // Without subscribers the event is null and invoking it would throw.
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public int Offset {
            get { return offsetCore; }
            set {
                if (offsetCore == value)
                    return;
                offsetCore = value;
                RaisePropertyChanger("Offset");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
