CREATE TABLE employee (EmpId int, EmpFirstName nvarchar(50), EmpLastName nvarchar(50));
INSERT INTO employee VALUES (1, 'John', 'Smith'), (2, 'Mary', 'Jones'), (3, 'Joan', 'Baker'), (4, 'Mark', 'Brown'), (5, 'Joseph', 'Clark'), (6, 'Bjorn', 'White');
