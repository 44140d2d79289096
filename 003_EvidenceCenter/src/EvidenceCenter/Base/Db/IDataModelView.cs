namespace EvidenceCenter.Base.Db
{
  using System;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Describes how one record maps to a table. It gives the fields to load, the fields present, and
  /// the values written on insert, in matching order.
  /// </summary>
  public interface IDataModelView
  {
    int Id { get; set; }

    IList<string> FieldNamesToLoad { get; }

    IList<string> Fields { get; }

    string TableName { get; }

    /// <summary>
    /// An extra condition that limits which rows of the table belong to this view.
    /// </summary>
    string SliceCriterion { get; }

    IList<object> ValuesToStoreOnInsert { get; }
  }

  /// <summary>
  /// A view spread over several concrete tables. The field helpers translate between general field
  /// names and the column names of each table.
  /// </summary>
  public interface IDataModelViewMultiple : IDataModelView
  {
    IEnumerable<InstanceDataModel> DataModelInstances { get; }
    IEnumerable<FieldType> FieldTypes { get; }
    int TableTypeId { get; }

    /// <summary>
    /// Gives the expression to use in a SELECT for the general field in the named table.
    /// </summary>
    string GetSelectField(string generalField, string tableName);
    string GetConcreteField(string generalField, string tableName);
    string GetGeneralField(string concreteField, string tableName);
  }

  /// <summary>
  /// Provide a tool to do something on db object storing in ObjectModelAbstractions
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
  public interface IObjectModelFabric
  {
    /// <summary>
    /// Retrive all objects corresponding to this type and secondary type
    /// </summary>
    /// <param name="type">Type of object</param>
    /// <param name="secondaryId">Secondary type of object</param>
    /// <returns>Object if found, null otherwise</returns>
    IEnumerable<IKeyAbstraction> RetrieveAll(KeyAbstractionType type, int secondaryId = -1);

    /// <summary>
    /// Retrive the only object corresponding to this id, type and optionally secondary ise
    /// </summary>
    /// <param name="id">Id of object of given type</param>
    /// <param name="type">Type of object</param>
    /// <param name="secondaryId">Secondary type of object</param>
    /// <returns>Object if found, null otherwise</returns>
    IKeyAbstraction RetrieveObject(KeyAbstractionType type, int id, int secondaryId = -1);
    /// <summary>
    /// Looks up a single overview item by id within the table type that tableTypeId selects.
    /// </summary>
    IKeyAbstraction RetrieveOverviewItem(int id, int tableTypeId, KeyAbstractionType type);
  }

  /// <summary>
  /// Provide a tool to read database object instance. 
  /// </summary>
  public interface IDbReaderConstructable<out T> where T : IDataModelView
  {
    /// <summary>
    /// Builds an instance from the current row of the reader. The reader must already be positioned
    /// on a row. additionalArg is passed through to the implementation.
    /// </summary>
    T InitializeByReader(DbDataReader reader, object additionalArg);

  }
}
