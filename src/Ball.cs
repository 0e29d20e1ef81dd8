using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ShootNumbers;
    /// <summary>
    /// Ball physics in model coordinates. (_x, _y) is the top-left corner of the ball's box, which
    /// is why walls compare against right - _d.
    /// </summary>
    class Ball
    {
        protected double _x;
        protected double _y;
        private double _vx;
        private double _vy;

        private double _r;
        private double _d;
        private double _d2;

        /// <summary>
        /// Static, so all balls share one random sequence seeded once.
        /// </summary>
        private static Random _rnd = new Random((int)DateTime.Now.Ticks);

        public Ball(int x, int y, int vx, int vy)
        {
            // set initial position, velocity 
            _x = x;
            _y = y;
            _vx = vx;
            _vy = vy;
            // now set radii etc
            init();
        }

        /// <summary>
        /// C# constructor with random throw position
        /// </summary>
        public Ball()
        {
            // set initial position, velocity 
            _x = (Model.right - Model.left - 2.0f * Model.ballRadius) * _rnd.NextDouble();
            // x was picked in [0, 560): 640 wide minus one 80 diameter. Starting 20 above the top
            // is fine, because move flips a negative vy while y is above the top.
            _y = -20;

            // Each component is uniform in [-3, 3). For example, NextDouble 0.25 gives 2*3*0.25 -
            // 3 = -1.5.
            _vx = 2.0f * Model.maxSpeed * _rnd.NextDouble() - Model.maxSpeed;
            _vy = 2.0f * Model.maxSpeed * _rnd.NextDouble() - Model.maxSpeed;
            // now set radii etc
            init();

        }

        /// <summary>
        /// Move the model's ball 
        /// </summary>
        /// 
        public void move()
        {
            // Each wall test also checks the velocity sign. A ball still outside a wall but
            // already heading back is not flipped again, so it cannot stick there.
            _x = _x + _vx;
            _y = _y + _vy;

            if (_x < Model.left && _vx < 0)
            {
                _vx = -_vx;
            }
            if (_y < Model.top && _vy < 0)
            {
                _vy = -_vy;
            }

            // The diameter is subtracted because the position is the top-left corner. With 640 and
            // 80, the flip happens past x 560.
            if (_x > Model.right - _d && _vx > 0)
            {
                _vx = -_vx;
            }
            if (_y > Model.bottom - _d && _vy > 0)
            {
                _vy = -_vy;
            }
        }


        /// <summary>
        /// Do a collision test between two model balls
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public bool doCollide(Ball b)
        {
            // calculate distance between the centres of the balls

            double dx = _x - b._x;
            double dy = _y - b._y;


            double dvx = _vx - b._vx;
            double dvy = _vy - b._vy;


            // calculate the distance between the centre of the balls
            // if small it's a bounce quit the loop

            double len2 = dx * dx + dy * dy;

            // Cheap box test before the squared distance. Balls touch when their positions are
            // within one diameter (80).
            if (Math.Abs(dx) > _d || Math.Abs(dy) > _d)
            {
                return false;
            }


            // Compares squared lengths to avoid a square root: 80 * 80 = 6400.
            if (len2 > _d2)
            {
                return false;
            }


            // now the balls are near enough to collide so if they're coming together they wuill collide



            // find the vector dot product to decide if they are comning together
            double dotProduct = dvx * dx + dvy * dy;


            // v=(v-const*delta)
            // return if velocities aren't in opposite directions.

            if (dotProduct > 0)
            {
                return false;
            }

            // they're going to collide so calcutate the new velocities.
            // 

            dotProduct /= len2;


            // Projects the relative velocity onto the line between the balls. Equal and opposite
            // amounts go to each ball, as for equal masses. Head-on example: dx 80, dvx -2 gives
            // dot -160 / 6400 = -0.025 and dotx -2, so the balls swap that component.
            double dotx = dx * dotProduct;
            double doty = dy * dotProduct;


            _vx -= dotx;
            _vy -= doty;

            b._vx += dotx;
            b._vy += doty;



            return true;
        }

        
        /// <summary>
        /// Use symetry to initialise ball in terms of the radius
        /// </summary>
        private void init()
        {
            // initialise ball properties
            _r = Model.ballRadius;
            // Diameter and its square are cached for the collision tests.
            _d = _r * 2.0;
            _d2 = _d * _d;
        }

        /// <summary>
        /// C# destructor
        /// </summary>
        ~Ball()
        {
        }
    }

    /// <summary>
    /// This move hides Ball.move rather than overriding it. A call through a Ball reference moves
    /// the model without updating the graphic.
    /// </summary>
    class SilverlightBall : Ball
    {
        private GlassBall _item; // reference to my screen graphic

        /// <summary>
        /// True only when Visible. Collapsed counts as hidden.
        /// </summary>
        public bool BallVisible
        {
            get
            {
                if (_item.Visibility == Visibility.Visible)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Constructor with a graphics item
        /// </summary>
        /// <param name="item"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="vx"></param>
        /// <param name="vy"></param>
        public SilverlightBall(GlassBall item, int x, int y, int vx, int vy)
            : base(x, y, vx, vy)
        {
            _item = item;
            // Besides placing the graphic, this also advances the ball one step.
            move(); // set graphics string
        }


        /// <summary>
        /// Use when attaching Silverlight ball to the image
        /// </summary>
        /// <param name="item"></param>
        public SilverlightBall(GlassBall item)
        {


            _item = item;
            move();

        }

        /// <summary>
        /// Update Silverlight ball position
        /// </summary>
        public void move()
        {
            base.move();
            // set ball postion
            TranslateTransform tt = _item.RenderTransform as TranslateTransform;
            tt.X = _x;
            tt.Y = _y;
        }
        public GlassBall getBallControl()
        {
            return _item;
        }
    }
