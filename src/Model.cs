/*
 * Static wall coordinates, ball radius and top speed, read by Ball when it is thrown, moves and
 * bounces.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ShootNumbers;

    class Model
{
        // coordinates for model's world wall refernce points
        public static float left = 0.0f;
        public static float top = 0.0f;
        public static float right = 640;
        public static float bottom = 480f;
        /// <summary>
        /// Ball.init derives its diameter from this, 80 here.
        /// </summary>
        public static float ballRadius = 40f;
        public static float maxSpeed = 3f;
    }
