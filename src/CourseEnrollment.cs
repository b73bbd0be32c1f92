using System.Collections.Generic;

using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.Training
{
    /// <summary>
    /// The enrollment of a user in a training course.
    /// </summary>
    public class CourseEnrollment
    {
        /// <summary>
        /// Gets or sets the ID; 0 until the enrollment is first persisted.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the course.
        /// </summary>
        public TrainingCourse TrainingCourse { get; set; }

        /// <summary>
        /// Gets or sets the enrolled user.
        /// </summary>
        public User User { get; set; }
    }

    /// <summary>
    /// The lightweight form of a course enrollment.
    /// </summary>
    public class CourseEnrollmentInfo
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the ID of the course.
        /// </summary>
        public int TrainingCourseId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the enrolled user.
        /// </summary>
        public int UserId { get; set; }
    }

    /// <summary>
    /// A collection of course enrollments.
    /// </summary>
    public class CourseEnrollmentCollection : List<CourseEnrollment>
    {
    }

    /// <summary>
    /// A collection of course enrollment infos.
    /// </summary>
    public class CourseEnrollmentInfoCollection : List<CourseEnrollmentInfo>
    {
    }
}
