namespace EvidenceCenter.Base
{
    /// <summary>
    /// Links an item to its contact by ContactId.
    /// </summary>
    public interface IContactItemKeyAbstraction
    {
        int ContactId { get; set; }

        IContact NotPersistentContact { get; } //класс-конейнер для Контакта с сообщениями...
    }
}
