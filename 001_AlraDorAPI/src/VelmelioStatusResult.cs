namespace AlraDor.API {
    public class VelmelioStatusResult : ResultBase {
        /// <summary>
        /// This is a public field rather than a property, so serializers that read only properties
        /// leave it out.
        /// </summary>
        public bool Functional;
        /// <summary>
        /// Hides ResultBase.Message; code typed as ResultBase reads the base property instead.
        /// </summary>
        public string Message { get; set; }
        public string APIVersion { get; set; }

    }
}
