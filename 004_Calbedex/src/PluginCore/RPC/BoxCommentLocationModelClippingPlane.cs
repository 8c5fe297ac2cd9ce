/*
 * Holds one clipping plane as a Location and a Direction of type tg, each a plain pass-through to
 * its field.
 */
namespace PluginCore.RPC {
    public class BoxCommentLocationModelClippingPlane {
        private tg _Location;
        private tg _Direction;
        public tg Location {
            get { return _Location; }
            set { _Location = value; }
        }

        public tg Direction {
            get { return _Direction; }
            set { _Direction = value; }
        }
    }
}
