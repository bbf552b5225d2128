// Stand-in for the Emirates ID Toolkit SDK's data models, written from this program's calls.
namespace AE.EmiratesId.IdCard.DataModels
{
    public class CardPublicData
    {
        public string IdNumber { get; set; }
        public NonModifiablePublicData NonModifiablePublicData { get; set; }
        public ModifiablePublicData ModifiablePublicData { get; set; }
        public byte[] CardHolderPhoto { get; set; }
        public byte[] HolderSignatureImage { get; set; }
    }

    public class NonModifiablePublicData
    {
        public string FullNameEnglish { get; set; }
    }

    public class ModifiablePublicData
    {
        public string ResidencyNumber { get; set; }
    }
}

// Named by the program's using lines; it calls nothing in them.
namespace AE.EmiratesId.IdCard.DataModels.Enumerations
{
}

namespace AE.EmiratesId.IdCard.DataModels.Responses
{
}
