using System;

using Microsoft.Data.Sqlite;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Training;

namespace BrariVan.Business.Training
{
    /// <summary>
    /// Data access for training courses, on the caller's <see cref="DBSession"/>.
    /// </summary>
    public static class TrainingCourseDAO
    {
        /// <summary>
        /// Inserts a new course, which gets its ID, or updates a known one.
        /// </summary>
        public static void Persist(DBSession session, TrainingCourse o)
        {
            if (o.Id == 0)
            {
                using (SqliteCommand command = session.CreateCommand("INSERT INTO TrainingCourse (Name) VALUES (@p0); SELECT last_insert_rowid();", o.Name))
                {
                    o.Id = (int)(long)command.ExecuteScalar();
                }
            }
            else
            {
                using (SqliteCommand command = session.CreateCommand("UPDATE TrainingCourse SET Name = @p0 WHERE Id = @p1", o.Name, o.Id))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes a course.
        /// </summary>
        public static void Delete(DBSession session, TrainingCourse o)
        {
            using (SqliteCommand command = session.CreateCommand("DELETE FROM TrainingCourse WHERE Id = @p0", o.Id))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gets the course of an ID, null where there is none.
        /// </summary>
        public static TrainingCourse Retrieve(DBSession session, Object id)
        {
            TrainingCourseCollection courses = Read(session, "WHERE Id = @p0", id);
            return courses.Count == 0 ? null : courses[0];
        }

        /// <summary>
        /// Gets the info of the course of an ID, null where there is none.
        /// </summary>
        public static TrainingCourseInfo RetrieveInfo(DBSession session, Object id)
        {
            TrainingCourse course = Retrieve(session, id);
            return course == null ? null : ToInfo(course);
        }

        /// <summary>
        /// Gets all courses.
        /// </summary>
        public static TrainingCourseCollection GetAll(DBSession session)
        {
            return Read(session, "");
        }

        /// <summary>
        /// Gets the infos of all courses.
        /// </summary>
        public static TrainingCourseInfoCollection GetAllInfos(DBSession session)
        {
            TrainingCourseInfoCollection infos = new TrainingCourseInfoCollection();
            foreach (TrainingCourse course in GetAll(session))
            {
                infos.Add(ToInfo(course));
            }
            return infos;
        }

        /// <summary>
        /// Gets the course of an info.
        /// </summary>
        public static TrainingCourse Convert(DBSession session, TrainingCourseInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Gets the courses with a name.
        /// </summary>
        public static TrainingCourseCollection GetAllByName(DBSession session, String name)
        {
            return Read(session, "WHERE Name = @p0", name);
        }

        private static TrainingCourseInfo ToInfo(TrainingCourse course)
        {
            TrainingCourseInfo info = new TrainingCourseInfo();
            info.Id = course.Id;
            info.Name = course.Name;
            return info;
        }

        private static TrainingCourseCollection Read(DBSession session, String where, params Object[] parameters)
        {
            TrainingCourseCollection courses = new TrainingCourseCollection();
            using (SqliteCommand command = session.CreateCommand("SELECT Id, Name FROM TrainingCourse " + where + " ORDER BY Id", parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    TrainingCourse course = new TrainingCourse();
                    course.Id = reader.GetInt32(0);
                    course.Name = reader.GetString(1);
                    courses.Add(course);
                }
            }
            return courses;
        }
    }
}
