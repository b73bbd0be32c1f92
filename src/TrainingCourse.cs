using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Training
{
    /// <summary>
    /// A training course.
    /// </summary>
    public class TrainingCourse
    {
        /// <summary>
        /// Gets or sets the ID; 0 until the course is first persisted.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public String Name { get; set; }
    }

    /// <summary>
    /// The lightweight form of a training course.
    /// </summary>
    public class TrainingCourseInfo
    {
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public String Name { get; set; }
    }

    /// <summary>
    /// A collection of training courses.
    /// </summary>
    public class TrainingCourseCollection : List<TrainingCourse>
    {
    }

    /// <summary>
    /// A collection of training course infos.
    /// </summary>
    public class TrainingCourseInfoCollection : List<TrainingCourseInfo>
    {
    }
}
