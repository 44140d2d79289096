using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.ArtifactPathes.Modes;
using EvidenceCenter.Base.Time;
using BaseHelpers;

/// <summary>
/// Статус истории профайла
/// </summary>
public enum ProfileHistoryStatus
{
    /// <summary>
    /// Нет данных
    /// </summary>
    NotExtracted = 0,
    /// <summary>
    /// Идет парсинг
    /// </summary>
    InProcess,
    /// <summary>
    /// Успешно загружен
    /// </summary>
    Success,
    /// <summary>
    /// Загружен с ошибками (ошибки есть у файла истории)
    /// </summary>
    Errors,
    /// <summary>
    /// Ошибка выполнения скрипта
    /// </summary>
    Failed,
}

/// <summary>
/// Sort orders for message lists; values are explicit so stored or serialized settings keep their
/// meaning if members are reordered.
/// </summary>
public enum MessageSortType
{
    ReceivedFirst = 0,
    SentFirst = 1,
    ByTimeAsc = 2,
    ByTimeDesc = 3,
    ByTextAsc = 4,
    ByTextDesc = 5,
}

/// <summary>
/// Source of a thumbnail cache; values are explicit, so append new sources rather than renumber.
/// </summary>
public enum ThumbnailType
{
    Windows = 0,
    Android = 1,
    iOS = 2,
    ACDSee = 3,
    Lightroom = 4,
    Picasa = 5,
    PhotoScape = 6,
}

/// <summary>
/// Интерфейс профайла
/// </summary>
public interface IProfile : IKeyAbstraction
{
    /// <summary>
    /// File system path of the profile's source data.
    /// </summary>
    string Path { get; }

    /// <summary>
    /// Status of history
    /// </summary>
    ProfileHistoryStatus HistoryStatus { get; set; }

    /// <summary>
    /// Имя профайла для отображения
    /// </summary>
    string DisplayName { get; set; }

    /// <summary>
    /// Тип профайла
    /// </summary>
    int ProfileTypeId { get; }

    /// <summary>
    /// Тип данных, полученный с телефона
    /// DataTypeInfo.Id
    /// </summary>
    int DataTypeInfoId { get; }

    /// <summary>
    /// Клиенты
    /// ClientType.Id
    /// </summary>
    int ClientTypeId { get; }

    /// <summary>
    /// Тип профиля - истрия, или элементы.
    /// </summary>
    HistoryType HistoryType { get; }

    /// <summary>
    /// Получить список сопутствующих файлов
    /// </summary>
    IEnumerable<string> GetRelatedFiles();

    /// <summary>
    /// Номер кейса
    /// </summary>
    int CaseId { get; }

    /// <summary>
    /// Кейс
    /// </summary>
    ICase Case { get; }

    /// <summary>
    /// Время добавления профайла в кейс
    /// </summary>
    DateTime AddedAt { get; }

    /// <summary>
    /// Получить настройки анализатора
    /// </summary>
    IAnalyzer GetAnalyzerOptions();

    /// <summary>
    /// Получить анализатор для профайла
    /// </summary>
    IAnalyzer GetAnalyzer();
    /// <summary>
    /// Saved profile comments
    /// </summary>
    string Comments { get; set; }
    /// <summary>
    /// Check, whether profile has history stored in db
    /// </summary>
    bool HasHistory { get; }

    /// <summary>
    /// Timezone of the extracted phone
    /// </summary>
    TimeZoneInfo TimeZone {get; set;}

    /// <summary>
    /// Time converter for this profile
    /// </summary>
    TimeZoneHelper TimeConvertor {get;}

    /// <summary>
    /// Returns a String that contains the log of the last extraction
    /// </summary>
    string LastExtractionLog { get; set; }

    /// <summary>
    /// This property specifies whether the profile can be modified (including the removal).
    /// </summary>
    bool Locked
    {
        get;
        set;
    }

    /// <summary>
    /// Identifier of the profile's time zone, kept alongside TimeZone so it can be stored as text.
    /// </summary>
    string TimeZoneId
    {
        get;
    }

    /// <summary>
    /// DiskId, VolumePartitionId and PartitionId are keys; Disk, VolumePartition and Partition are
    /// the objects they refer to.
    /// </summary>
    int DiskId { get; }
    IDisk Disk { get; }

    int VolumePartitionId { get; set; }

    IVolumePartition VolumePartition { get; }

    int PartitionId { get; set; }
    
    IPartition Partition { get; }

    /// <summary>
    /// Text encoding used when reading this profile's data; see SetEncoding and CanSetEncoding.
    /// </summary>
    Encoding Encoding { get; }

    /// <summary>
    /// Sets encoding for script (can be called only by analyzer script)
    /// </summary>
    WaitHandle SetEncoding(Encoding encoding);

    /// <summary>
    /// Whether SetEncoding may be called at present.
    /// </summary>
    bool CanSetEncoding { get; }

    void Delete();

    /// <summary>
    /// Обрабатывает элемент истории.
    /// </summary>
    void Update();

    /// <summary>
    /// Обновляет элемент истории.
    /// </summary>
    void Update(IEnumerable<string> fields, IEnumerable<object> values);

    /// <summary>
    /// Persists the profile's own properties.
    /// </summary>
    void Save();

    /// <summary>
    /// Maps a file path recorded in the evidence to the path under which it can be reached now.
    /// </summary>
    string PatchFilepath(string filepath);

    /// <summary>
    /// Removes every stored item of the profile, reporting progress through the given holder.
    /// </summary>
    void DeleteAllData(ITaskProgress taskProgressHolder);

    /// <summary>
    /// Removes only the history data, unlike DeleteAllData.
    /// </summary>
    void DeleteHistoryData(ITaskProgress taskProgressHolder);

    bool ExistsOnDisk();

    /// <summary>
    /// Writes the extracted history to storage, reporting progress through the given binder.
    /// </summary>
    void SaveHistory(ITaskProgress taskProgressBinder);

    /// <summary>
    /// Hook run before Delete.
    /// </summary>
    void BeforeDelete();

    /// <summary>
    /// Adds a DbFile record associated with current profile with the file to be deleted after deleting the profile
    /// </summary>
    void AddOriginFile(IDbFile originFile);
}

/// <summary>
/// Receiver for progress of long profile operations; percents is a percentage of the whole
/// operation.
/// </summary>
public interface ITaskProgress
{
    void FireProgress(string operation, int percents);

    void FireCustomData(object data);

    void FireUpdate(IProfile profile);
}

/// <summary>
/// Applies demo limits to result lists; when IsDemo is true, StripProtectedItems trims a list in
/// place.
/// </summary>
public interface IProtectionFilter
{
    bool CheckDemoLimit<T>(IList<T> items);

    bool CheckDemoLimit(int itemsNumber);

    bool IsDemo { get; }



    void StripProtectedItems<T>(IList<T> items);
}
