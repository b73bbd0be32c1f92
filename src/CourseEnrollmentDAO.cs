/*
 * Reads and writes rows of the CourseEnrollment table on a session that the caller owns and
 * commits. Every read goes through ReadInfos, which turns rows into ID-only infos in ID order,
 * then, except in GetAllInfos, through Convert, which looks each course up by ID and builds a user
 * holding only its ID.
 */
using System;

using Microsoft.Data.Sqlite;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Business.Training
{
    /// <summary>
    /// Data access for course enrollments, on the caller's <see cref="DBSession"/>.
    /// </summary>
    public static class CourseEnrollmentDAO
    {
        /// <summary>
        /// Inserts a new enrollment, which gets its ID, or updates a known one.
        /// </summary>
        public static void Persist(DBSession session, CourseEnrollment o)
        {
            // An Id of 0 marks an enrollment not yet in the table; course and user must both be
            // set, and the course already persisted, or its ID 0 is stored.
            if (o.Id == 0)
            {
                using (SqliteCommand command = session.CreateCommand("INSERT INTO CourseEnrollment (TrainingCourseId, UserId) VALUES (@p0, @p1); SELECT last_insert_rowid();",
                    o.TrainingCourse.Id, o.User.Id))
                {
                    // The SELECT after the INSERT returns the new row's ID as a boxed long, so it
                    // is unboxed to long before narrowing to int; a direct int cast of the box
                    // would throw.
                    o.Id = (int)(long)command.ExecuteScalar();
                }
            }
            else
            {
                // If no row has this Id, the update changes nothing and no error is raised.
                using (SqliteCommand command = session.CreateCommand("UPDATE CourseEnrollment SET TrainingCourseId = @p0, UserId = @p1 WHERE Id = @p2",
                    o.TrainingCourse.Id, o.User.Id, o.Id))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes an enrollment.
        /// </summary>
        public static void Delete(DBSession session, CourseEnrollment o)
        {
            using (SqliteCommand command = session.CreateCommand("DELETE FROM CourseEnrollment WHERE Id = @p0", o.Id))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gets the enrollment of an ID, with its course and user, null where there is none.
        /// </summary>
        public static CourseEnrollment Retrieve(DBSession session, Object id)
        {
            CourseEnrollmentInfoCollection infos = ReadInfos(session, "WHERE Id = @p0", id);
            return infos.Count == 0 ? null : Convert(session, infos[0]);
        }

        /// <summary>
        /// Gets all enrollments.
        /// </summary>
        public static CourseEnrollmentCollection GetAll(DBSession session)
        {
            return Convert(session, GetAllInfos(session));
        }

        /// <summary>
        /// Gets the infos of all enrollments.
        /// </summary>
        public static CourseEnrollmentInfoCollection GetAllInfos(DBSession session)
        {
            return ReadInfos(session, "");
        }

        /// <summary>
        /// Gets the enrollment of an info, with its course and user.
        /// </summary>
        public static CourseEnrollment Convert(DBSession session, CourseEnrollmentInfo info)
        {
            CourseEnrollment enrollment = new CourseEnrollment();
            enrollment.Id = info.Id;
            // One course query runs per enrollment, so converting 10 enrollments costs 10 more
            // queries; the course is null when its row is gone.
            enrollment.TrainingCourse = TrainingCourseDAO.Retrieve(session, info.TrainingCourseId);
            // Only the user's Id is filled in; no user table is read.
            enrollment.User = new User();
            enrollment.User.Id = info.UserId;
            return enrollment;
        }

        /// <summary>
        /// Gets the enrollments of one user.
        /// </summary>
        public static CourseEnrollmentCollection FindForUser(DBSession session, User user)
        {
            return Convert(session, ReadInfos(session, "WHERE UserId = @p0", user.Id));
        }

        /// <summary>
        /// Picked over the public Convert when passed a whole collection; keeps the infos' ID
        /// order.
        /// </summary>
        private static CourseEnrollmentCollection Convert(DBSession session, CourseEnrollmentInfoCollection infos)
        {
            CourseEnrollmentCollection enrollments = new CourseEnrollmentCollection();
            foreach (CourseEnrollmentInfo info in infos)
            {
                enrollments.Add(Convert(session, info));
            }
            return enrollments;
        }

        private static CourseEnrollmentInfoCollection ReadInfos(DBSession session, String where, params Object[] parameters)
        {
            CourseEnrollmentInfoCollection infos = new CourseEnrollmentInfoCollection();
            // The where text is pasted in before ORDER BY, so an empty one lists every row, and
            // its @p0 placeholders take the parameters in order; all rows are read and the reader
            // closed before callers run course queries.
            using (SqliteCommand command = session.CreateCommand("SELECT Id, TrainingCourseId, UserId FROM CourseEnrollment " + where + " ORDER BY Id", parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    CourseEnrollmentInfo info = new CourseEnrollmentInfo();
                    info.Id = reader.GetInt32(0);
                    info.TrainingCourseId = reader.GetInt32(1);
                    info.UserId = reader.GetInt32(2);
                    infos.Add(info);
                }
            }
            return infos;
        }
    }
}
