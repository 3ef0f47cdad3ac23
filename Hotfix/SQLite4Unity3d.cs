// The SQLite4Unity3d names that MultiClientManager and ChatDBServiceManager use, pointed at the
// real sqlite-net-pcl package (namespace SQLite), which does the work.
global using SQLiteConnection = SQLite.SQLiteConnection;
global using SQLiteOpenFlags = SQLite.SQLiteOpenFlags;
global using SQLiteException = SQLite.SQLiteException;
global using PrimaryKeyAttribute = SQLite.PrimaryKeyAttribute;
global using AutoIncrementAttribute = SQLite.AutoIncrementAttribute;
global using IndexedAttribute = SQLite.IndexedAttribute;

namespace SQLite4Unity3d
{
}
