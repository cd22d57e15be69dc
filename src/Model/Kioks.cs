namespace VALSAVIO.Model
{
    /// <summary>
    /// Kesim istasyonu (KIOKS).
    /// </summary>
    public class Kioks
    {
        public int ID { get; set; }
        public string Adi { get; set; }
    }
}
