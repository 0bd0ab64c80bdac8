/*
 * A plain pair of region Code and Name, built through the Create factory.
 */
namespace valvivex.Addons.Location.Models
{
    public class Region
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public static Region Create(string code, string name)
        {
            return new Region() { Code = code, Name = name };
        }
    }
}
