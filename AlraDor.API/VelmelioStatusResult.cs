/*
 * Adds a public Functional field, which is not a property, and an API version string.
 */
namespace AlraDor.API {
    public class VelmelioStatusResult : ResultBase {
        public bool Functional;
        public string APIVersion { get; set; }

    }
}
