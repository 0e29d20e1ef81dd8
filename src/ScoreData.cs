/*
 * Plain holder pairing a level number with separate Easy and Hard integers.
 */
namespace ShootNumbers
{
    public class ScoreData
    {
        public int Level { get; set; }
        public int Easy { get; set; }
        public int Hard { get; set; }
        
        public ScoreData()
        { }
       
    }
}
