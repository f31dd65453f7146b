CREATE TABLE PCContratanteCorredor (
   PCCorredorId INTEGER NOT NULL,
   ContratanteId INTEGER NOT NULL,
   IdentificadorNombreContratante VARCHAR(500),
   CContratanteNombreCompleto VARCHAR(500),
   PRIMARY KEY (PCCorredorId, ContratanteId)
);
