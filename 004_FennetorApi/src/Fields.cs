namespace Fennetor.Api
{
    /// <summary>
    /// Артифакт. Описывает элементарную единицу информации в артефакте
    /// </summary>
    public enum Fields
    {
        /// <summary>
        /// Идентификатор.
        /// </summary>
        Id,
        /// <summary>
        /// No member has an explicit value, so each takes its position from zero: Id is 0 and
        /// TableName is 1. Inserting, removing or reordering a member shifts every later value and
        /// breaks any number already stored or sent, so new fields go at the end.
        /// </summary>
        TableName,
        /// <summary>
        /// Устройство,содержащее данное поле/арта
        /// </summary>
        ContainerId,
        /// <summary>
        /// Тип данных
        /// </summary>
        AbstractTypeId,
        /// <summary>
        /// Путь к артефакту, содержащему данное поле
        /// </summary>
        ArtifactPath,
        /// <summary>
        /// Координаты. Широта.
        /// </summary>
        Latitude,
        /// <summary>
        /// Координаты. Долгота.
        /// </summary>
        Longitude,
        /// <summary>
        /// Идентификатор диалога/сообщения, 
        /// отправитель
        /// </summary>
        ConversationFromUin,
        /// <summary>
        /// Получатель
        /// </summary>
        ConversationToUin,
        /// <summary>
        /// Если отправитель сообщения - аккаунт прибора-источника, 
        /// то здесь будет контакт, которому 
        /// направлено сообщение.
        /// Если прибор-источник - контакт, то здесь будет 
        /// его же id.
        /// Значение <= 0, если контакт не обнаружен
        /// </summary>
        ConversationInterlocutorContactId,
        /// <summary>
        /// Текст сообщения/диалога
        /// </summary>
        ConversationText,
        /// <summary>
        /// Время отправки\получения сообщения/диалога (UTC)
        /// </summary>
        ConversationUtcTime,
        /// <summary>
        /// Время отправки\получения сообщения/диалога (локальное по таймзоне клиента.)
        /// </summary>
        ConversationLocalTime,
        /// <summary>
        /// True - клиент-источник отправил сообщение; false - получил
        /// </summary>
        ConversationSent,
        /// <summary>
        /// True - сообщение/диалог были удалены.
        /// </summary>
        ConversationIsDeleted,
        /// <summary>
        /// Число вложений
        /// </summary>
        AttachmentCount,
        /// <summary>
        /// Идентификатор папки письма
        /// </summary>
        MailFolderId,
        /// <summary>
        /// Идентификатор ПАПКИ ПИСЬМА, к которой относится данная (текущая)
        /// </summary>
        MailFolderParentMailFolderId,
        /// <summary>
        /// Имя папки для письма
        /// </summary>
        MailFolderName,
        /// <summary>
        /// Приоритет\важность письма
        /// </summary>
        MailImportance,
        /// <summary>
        /// Тема письма
        /// </summary>
        MailSubject,
        /// <summary>
        /// Отправитель
        /// </summary>
        MailSender,
        /// <summary>
        /// Получатель
        /// </summary>
        MailReceiver,
        /// <summary>
        /// заголовок ПИСЬМА
        /// </summary>
        MailEMailHeader,
        /// <summary>
        /// Адрес, указанный в письме как скрытая копия
        /// </summary>
        MailBCCAddress,
        /// <summary>
        /// Адрес, указанный в письме как копия
        /// </summary>
        MailCCAddress,
        /// <summary>
        /// Адрес получателя
        /// </summary>
        MailSendToAddress,
        /// <summary>
        /// Время получения письма 
        /// </summary>
        MailDate,
        /// <summary>
        /// Время отправки письма
        /// </summary>
        MailSenderDate,
        /// <summary>
        /// Текст письма в формате txt
        /// </summary>
        MailPlainText,
        /// <summary>
        /// Текст письма в формате rtf
        /// </summary>
        MailRtfText,
        /// <summary>
        /// Текст письма в формате HTML
        /// </summary>
        MailHTMLText,
        /// <summary>
        /// Папка, в которой хранится файл
        /// </summary>
        UrlDirectory,
        /// <summary>
        /// Имя файла по которому осуществлялась загрузка данных.
        /// </summary>
        UrlFile,
        /// <summary>
        /// Полный путь к файлу (с именем файла в последней позиции)
        /// </summary>
        UrlLink,
        /// <summary>
        /// Имя страницы, с которой осуществлялась загрузка
        /// </summary>
        UrlPageName,
        /// <summary>
        /// Хост, с которого производилтась загрузка
        /// </summary>
        UrlHostName,
        /// <summary>
        /// Заголовок HTTP, который был возвращен сервером при обращении по HTTP
        /// </summary>
        UrlHttpHeaders,
        /// <summary>
        /// Имя пользователя.
        /// </summary>
        UrlUserName,
        /// <summary>
        /// Время первого обращения к файлу
        /// </summary>
        UrlFirstVisitTime,
        /// <summary>
        /// Время последнего обращения к файлу в utc
        /// </summary>
        UrlLastVisitTime,
        /// <summary>
        /// Время первого обращения к файлу в клиентской timezone.
        /// </summary>
        UrlFirstVisitTimeLocal,
        /// <summary>
        /// Время последнего обращения к файлу на клиенте.
        /// </summary>
        UrlLastVisitTimeLocal,
        /// <summary>
        /// Время последней синхронизации.
        /// </summary>
        UrlSyncTime,
        /// <summary>
        /// время через который данный файл будет удален из кэша истории.
        /// </summary>
        UrlExpireTime,
        /// <summary>
        /// Сохраняет информацию о том, с какого адреса была получена информация.
        /// </summary>
        UrlReferrer,
        /// <summary>
        /// HTML код, полученный при обращении к данному файлу
        /// </summary>
        UrlPageContent,
        /// <summary>
        /// Сохраняет информацию, если запись была сделана при осуществлении поиска.
        /// При пустом значении означает, что в базах поиска не было произведено
        /// </summary>
        UrlSearchTerm,
        /// <summary>
        /// Количество повторных обращений к данному файлу.
        /// </summary>
        UrlAccessCount,
        /// <summary>
        /// Категория - описывает тему страницы.
        /// </summary>
        UrlCategory,
        /// <summary>
        /// Google, Yandex, etc
        /// </summary>
        UrlSearchEngineType,
        /// <summary>
        /// Путь к файлу в кэше
        /// </summary>
        CacheFilePath,
        /// <summary>
        /// Имя страницы, к которой относится файл. Например, имя картинки, которая была на 
        /// странице с названием Main или Page006.
        /// </summary>
        CacheLocationData,
        /// <summary>
        /// Тип данных находящихся в файле в кэше
        /// </summary>
        CacheMimeType,
        /// <summary>
        /// Для дополнительных файлов, сохраняет имя файла страницы или содержимого, из которого была получена. 
        /// Например, изображение, которое находилось на странице с именем Page006.html.
        /// </summary>
        CacheRelatedFile,
        /// <summary>
        /// Время записи кэша или последнего использования (в utc)
        /// </summary>
        CacheAccessedDateUtc,
        /// <summary>
        /// Время создания файла в кэше (в utc)
        /// </summary>
        CacheCreationDateUtc,
        /// <summary>
        /// Время последнего изменения файла в кэше.(в utc)
        /// </summary>
        CacheModifiedDateUtc,
        /// <summary>
        /// Время, через которое истекает срок использования данного файла
        /// </summary>
        CacheExpiredDateUtc,
        /// <summary>
        /// The Utc and Local cache time blocks list Accessed, Creation, Modified, Expired and Sync
        /// in the same order. This sync time belongs to that Utc set.
        /// </summary>
        CacheSyncDateUtc,
        /// <summary>
        /// Время записи кэша или последнего использования (в локальной схеме клиента)
        /// </summary>
        CacheAccessedDateLocal,
        /// <summary>
        /// Время создания файла в кэше (в локальной схеме клиента)
        /// </summary>
        CacheCreationDateLocal,
        /// <summary>
        /// Время последнего изменения файла в кэше (в локальной схеме клиента)
        /// </summary>
        CacheModifiedDateLocal,
        /// <summary>
        /// Время, через которое истекает срок использования данного файла (в локальной схеме клиента)
        /// </summary>
        CacheExpiredDateLocal,
        /// <summary>
        /// This is the client time zone counterpart of CacheSyncDateUtc. It closes the Local block,
        /// which mirrors the Utc block one to one.
        /// </summary>
        CacheSyncDateLocal,
        /// <summary>
        /// Контакт, с кем связано событие
        /// </summary>
        VoiceMailInterlocutorContactId,
        /// <summary>
        /// Длительность голосового сообщения
        /// </summary>
        VoiceMailDuration,
        /// <summary>
        /// Время создания голосового сообщения
        /// </summary>
        VoiceMailTimeUtc,
        /// <summary>
        /// This sits between the creation time and the From and To identifiers. Moving it up to
        /// join SmsAccount would renumber every field after it.
        /// </summary>
        VoiceMailAccount,
        /// <summary>
        /// От кого голосовое сообщение
        /// </summary>
        VoiceMailFromUin,
        /// <summary>
        /// Кому предназначено
        /// </summary>
        VoiceMailToUin,
        /// <summary>
        /// Аккаунт, с помощью которого отсылпается сообщение.
        /// </summary>
        SmsAccount,
        /// <summary>
        /// Сумма транзакции
        /// </summary>
        PaymentAmount,
        /// <summary>
        /// Payment fields other than the amount come in declaration order. Their numeric values
        /// depend on PaymentAmount staying directly before them.
        /// </summary>
        PaymentProvider,
        PaymentAccount,
        PaymentFavoriteName,
        /// <summary>
        /// The card fields run in one block from here to PaymentCardCreatedDateUtc. Keep them
        /// together so their relative values stay unchanged.
        /// </summary>
        PaymentCardCvv,
        PaymentCardAddress,
        PaymentCardName,
        PaymentCardNumber,
        PaymentCardHolder,
        /// <summary>
        /// The Utc suffix marks this time as UTC, like the other Utc fields. No Local counterpart
        /// is declared for either card date.
        /// </summary>
        PaymentCardExpirationDateUtc,
        /// <summary>
        /// This is the last payment field. ContactUin follows at the next value.
        /// </summary>
        PaymentCardCreatedDateUtc,
        /// <summary>
        /// UIN контакта
        /// </summary>
        ContactUin,
        /// <summary>
        /// First and last name are separate fields. Code that needs a full name has to combine
        /// them.
        /// </summary>
        ContactFirstName,
        /// <summary>
        /// This pairs with ContactFirstName and keeps the contact block in declaration order.
        /// </summary>
        ContactLastName,
        /// <summary>
        /// Ник
        /// </summary>
        ContactNick,
        /// <summary>
        /// Адрес почты
        /// </summary>
        ContactEmail,
        /// <summary>
        /// Дополнительный телефон
        /// </summary>
        ContactPhone2,
        /// <summary>
        /// Основной телефон
        /// </summary>
        ContactPhone1,
        /// <summary>
        /// Домашний телефон
        /// </summary>
        ContactPhoneHome,
        /// <summary>
        /// Рабочий телефон
        /// </summary>
        ContactPhoneOffice,
        /// <summary>
        /// Настроение
        /// </summary>
        ContactMood,
        /// <summary>
        /// О себе
        /// </summary>
        ContactAbout,
        /// <summary>
        /// Последний раз использовался
        /// </summary>
        ContactLastUsedTimestamp,
        /// <summary>
        /// These three timestamps carry no Utc or Local suffix, unlike the Cache, Url and
        /// Conversation times.
        /// </summary>
        ContactProfileTimestamp,
        /// <summary>
        /// This sits in the same unsuffixed timestamp group as ContactProfileTimestamp.
        /// </summary>
        ContactLastOnlineTimestamp,
        /// <summary>
        /// This pairs with ContactMood, which holds the mood text, while this field holds when it
        /// was set.
        /// </summary>
        ContactMoodTimestamp,
        /// <summary>
        /// Запрос авторизации
        /// </summary>
        ContactAuthRequestTimestamp,
        /// <summary>
        /// ContactAuthRequestTimestamp holds the request in general. This field and the next split
        /// it by direction, received or sent.
        /// </summary>
        ContactAuthRequestReceivedTimestamp,
        /// <summary>
        /// This is the sent side of the authorization request pair declared just above.
        /// </summary>
        ContactAuthRequestSentTimestamp,
        /// <summary>
        /// This avatar timestamp is separate from FileContactId, which links an avatar file to a
        /// contact.
        /// </summary>
        ContactAvatarTimestamp,
        /// <summary>
        /// Дата регистрации
        /// </summary>
        ContactRegistrationTime,
        /// <summary>
        /// Если файл - дополнительный к какому-либо письму, 
        /// то здесь указывается id соответствующего письма.
        /// Значение <= 0 - файл не является дополнительным
        /// </summary>
        FileParentId,
        /// <summary>
        /// Если файл присоединен к письму - тутсохранится id письма
        /// Значение <= 0 - файл найден вне писем
        /// </summary>
        FileMailId,
        /// <summary>
        /// Если файл - дополнительный для сообщения/диалога,  то здесь
        /// сохраняется id диалога. Значение <= 0, если данных нет.
        /// </summary>
        FileConversationId,
        /// <summary>
        /// Если файл - аватар для контакта, то 
        /// здесь будет id контакта. Если нет, будет значение <=0
        /// </summary>
        FileContactId,
        /// <summary>
        /// Если файл прикреплен к заметке, 
        /// то будет id соотв. заметки.
        /// Если ничего не найдено - значение <=0
        /// </summary>
        FileNoteEntryId,
        /// <summary>
        /// Размер файла в байтах
        /// </summary>
        FileSizeInBytes,
        /// <summary>
        /// Имя файла (к примеру, "file.ext")
        /// </summary>
        FileName,
        /// <summary>
        /// Путь к файлу (к примеру, "C:/WINDOWS/file.ext")
        /// </summary>
        FilePath,
        /// <summary>
        /// Расширение файла (к примеру, "*.ext")
        /// </summary>
        FileExtension,
        /// <summary>
        /// Тип артефакта, к которому относится файл
        /// </summary>
        FileArtifactType,
        /// <summary>
        /// Время модификации файла
        /// </summary>
        FileModificationTime,
        /// <summary>
        /// Время создания файла
        /// </summary>
        FileCreationTime,
        /// <summary>
        /// Время последнего доступа к файлу
        /// </summary>
        FileAccessTime,
        /// <summary>
        /// Текст напоминания
        /// </summary>
        CalendarEventNote,
        /// <summary>
        /// Время начала совещания, встречи
        /// </summary>
        CalendarEventStartTime,
        /// <summary>
        /// Время окончания совещания, встречи
        /// </summary>
        CalendarEventEndTime,
        /// <summary>
        /// Признак того, встреча рекуррентная или нет
        /// </summary>
        CalendarEventIsRecurrent,
        /// <summary>
        /// Время, после которого кука будет считаться не актуальной
        /// </summary>
        CookieExpireDate,
        /// <summary>
        /// Время создания куки
        /// </summary>
        CookieCreationDate,
        /// <summary>
        /// Время последнего изменения куки
        /// </summary>
        CookieModifiedDate,
        /// <summary>
        /// Имя куки
        /// </summary>
        CookieKey,
        /// <summary>
        /// Данные, хранящиеся в куке
        /// </summary>
        CookieValue,
        /// <summary>
        /// Заголовок заметки
        /// </summary>
        NoteTitle,
        /// <summary>
        /// Текст заметки
        /// </summary>
        NoteBody,
        /// <summary>
        /// Дата создания заметки
        /// </summary>
        NoteCreationDate,
        /// <summary>
        /// Дата последнего изменения заметки
        /// </summary>
        NoteModificationDate,
        /// <summary>
        /// Аргумент запуска - содержит параметры для передачи программе, которую запускает система для обработки уведомления
        /// </summary>
        NotificationLaunchArgument,
        /// <summary>
        /// Тег - набор символов, которым пользователь может идентифицировать уведомление
        /// </summary>
        NotificationTag,
        /// <summary>
        /// Текст уведомления
        /// </summary>
        NotificationText,
        /// <summary>
        /// Путь к файлам, которые могут использоваться как иконки баллонов и изображения, отображаемые при всплывании во всплывающих уведомлениях
        /// </summary>
        NotificationPathToPictures,
        /// <summary>
        /// Дата, когда было отправленно уведомление (для баллонных)
        /// </summary>
        NotificationDate,
        /// <summary>
        /// Срок действия уведомления (для баллонных)
        /// </summary>
        NotificationExpireDate,
        /// <summary>
        /// Время проведенное в разговоре
        /// </summary>
        CallDuration,
        /// <summary>
        /// Оригинальное имя файла (для загрузок с ftp сервера)
        /// </summary>
        DownloadedFilename,
        /// <summary>
        /// Путь сохранения файла (для загрузок с ftp сервера)
        /// </summary>
        DownloadTarget,
        /// <summary>
        /// Время начала загрузки (для загрузок с ftp сервера)
        /// </summary>
        DownloadStartTimeUtc,
        /// <summary>
        /// Время окончания загрузки (для загрузок с ftp сервера)
        /// </summary>
        DownloadFinishTimeUtc,
        /// <summary>
        /// The Favorite fields have no Utc or Local suffix, so the enum itself does not say which
        /// zone they use.
        /// </summary>
        FavoriteName,
        /// <summary>
        /// This is the creation time of the favorite and pairs with FavoriteLastAccessedTime below.
        /// </summary>
        FavoriteCreateTime,
        /// <summary>
        /// This is the last access time of the favorite. The Form fields continue at the next
        /// value.
        /// </summary>
        FavoriteLastAccessedTime,
        /// <summary>
        /// Имя поля (<form name="" />)
        /// </summary>
        FormFieldName,
        /// <summary>
        /// Значение поля формы (<input value="" />)
        /// </summary>
        FormFieldValue,
        /// <summary>
        /// Время первого ввода в поле
        /// </summary>
        FormFieldCreationTimeUtc,
        /// <summary>
        /// Время последнего ввода в поле
        /// </summary>
        FormFieldLastAccessTimeUtc,
        /// <summary>
        /// Количество заполнений поля
        /// </summary>
        FormFieldAccessCount,
        /// <summary>
        /// The App group holds installation data for one application. Its time has no Utc or Local
        /// suffix.
        /// </summary>
        AppInstallationTime,
        /// <summary>
        /// AppName and AppTitle are separate fields, so both can be stored for one app.
        /// </summary>
        AppName,
        /// <summary>
        /// This is the title field, kept apart from AppName above.
        /// </summary>
        AppTitle,
        /// <summary>
        /// This is the account the app is tied to, separate from SmsAccount and VoiceMailAccount.
        /// </summary>
        AppAccount,
        /// <summary>
        /// This is the last field of the App group.
        /// </summary>
        AppVersion,
        /// <summary>
        /// TopSiteTitle is appended after the App group rather than placed with the Url fields.
        /// Moving it there would renumber everything between.
        /// </summary>
        TopSiteTitle,
        /// <summary>
        /// UrlTypedValue also stays at the end, away from the other Url fields, for the same
        /// reason. The trailing comma is legal in a C# enum.
        /// </summary>
        UrlTypedValue,
    }
}
