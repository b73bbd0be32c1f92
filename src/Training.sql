CREATE TABLE TrainingCourse (
    Id INTEGER PRIMARY KEY,
    Name TEXT NOT NULL
);

CREATE TABLE CourseEnrollment (
    Id INTEGER PRIMARY KEY,
    TrainingCourseId INTEGER NOT NULL REFERENCES TrainingCourse (Id),
    UserId INTEGER NOT NULL
);
