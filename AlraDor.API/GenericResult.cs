/*
 * Adds no members, so it carries only the shared status fields.
 */
namespace AlraDor.API {
    public class GenericResult : ResultBase {
    }
}
