namespace Daldevel.Hub.Interoperability.Common
{
    public class BaseResultEntity
    {
        public SaveResult Result { get; set; }

        public string ErrorMessage { get; set; }

        public string DetailedErrorMessage { get; set; }

        public string DetailedMessage => this.DetailedErrorMessage ?? this.ErrorMessage;
    }
}
